/*
 * Contracts for describing a legacy applet and running it. AppletActivator pairs Properties with
 * the string indexer to copy each named value onto a tool instance.
 */
using System;
using System.Drawing;

namespace JalvoVan.Std.Admin.Legacy
{

    interface ILegacyAppletInformation
    {
        string AppletID { get; }
        string Name { get; set; }
        int Category { get; }
        string Description { get; }
        Image Logo { get; }
        Icon Icon { get; set; }
        bool AdminPrivilegeRequired { get; }
        string this[string name] { get; }
        string[] Properties { get; }        
        string Apartment { get; }
    }

    interface ILegacyExecutor
    {
        void Execute(ILegacyAppletInformation legacyInformation);
        event EventHandler<EventArgs> OnClose;
        bool SeparateThread { get; set; }                
    }
}
