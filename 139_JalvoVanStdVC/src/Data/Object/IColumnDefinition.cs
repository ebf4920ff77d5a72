/*
 * Describes one table column: its name, plus content resolved from a class, optionally together
 * with a link class.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
namespace JalvoVan.Std.VC.Data.Object
{
    public interface IColumnDefinition
    {
        string ColumnName { get; }
        IColumnContent GetColumnContent(ISmClass smClass);
        IColumnContent GetColumnContent(ISmClass smClass, ISmClass smLinkClass);
    }
}
