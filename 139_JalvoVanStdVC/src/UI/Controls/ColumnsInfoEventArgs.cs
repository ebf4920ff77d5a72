/*
 * Handler signature for events that carry ColumnsInfoEventArgs.
 */
using IColumnInfo = JalvoVan.Std.VC.Data.Object.IColumnDefinition;

namespace JalvoVan.Std.VC.UI.Controls
{
    public delegate void ColumnsInfoEventHandler(object sender, ColumnsInfoEventArgs e);
}
