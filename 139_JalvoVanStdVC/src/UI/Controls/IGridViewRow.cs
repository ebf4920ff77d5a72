/*
 * Internal contract that exposes only a read-only string identifier for a grid view row.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using DataColumn = JalvoVan.Std.VC.Data.Data.DataColumn;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IGridViewRow
    {
        string RowId { get; }
    }
}
