/*
 * Pairs a fixed class attribute with a sort direction that callers can change.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using SortDirection=JalvoVan.Std.VC.Data.Controls.SortDirection;

namespace JalvoVan.Std.VC.Data.Object
{
    internal interface ISortAttribute
    {
        ISmClassAttribute ClassAttribute { get; }
        SortDirection SortDirection { get; set; }
    }
}
