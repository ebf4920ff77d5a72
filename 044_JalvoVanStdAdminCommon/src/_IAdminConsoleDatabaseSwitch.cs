/*
 * Declares a disposable switcher between databases: at startup, by name, or back to the default.
 */
using System;

namespace JalvoVan.Std.Admin.Common
{
    public interface _IAdminConsoleDatabaseSwitch : IDisposable
    {
        bool StartUpSwitch();

        bool Switch(string databaseName);

        bool SwitchToDefault();
    }
}
