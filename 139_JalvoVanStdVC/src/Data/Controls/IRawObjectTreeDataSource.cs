using System.Collections.Generic;

namespace JalvoVan.Std.VC.Data.Controls
{
    /// <summary>
    /// Exposes a read-only list of custom filter strings and a settable revision filter flag.
    /// </summary>
    public interface IRawObjectTreeDataSource
    {
        IList<string> CustomFilters { get; }
        bool ApplyDesktopLastPublicRevisionFilterLogic { get; set; }
    }
}
