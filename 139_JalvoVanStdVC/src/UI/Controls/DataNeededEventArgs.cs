/*
 * Handler signature for events that carry DataNeededEventArgs.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    internal delegate void DataNeededEventHandler(object sender, DataNeededEventArgs e);
}
