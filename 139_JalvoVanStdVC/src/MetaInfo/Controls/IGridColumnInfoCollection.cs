/*
 * Mutable list of grid column metadata that can also look up a column by its id.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IGridColumnInfoCollection : IList<IGridColumnInfo>
    {
        IGridColumnInfo GetColumnInfoByID(string id);
    }
}
