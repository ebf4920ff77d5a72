/*
 * Turns one Applets catalog node into admin applets.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Admin.Legacy.LegacyCatalog
{
    interface ILegacyAppletsLoader
    {
        IEnumerable<JalvoVan.Std.Admin.Common.IAdminApplet> Load(Applets applets);
    }
}
