/*
 * Handler signature for events that carry ControlDataChangedEventArgs.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    internal delegate void ControlDataChangedEventHandler(object sender, ControlDataChangedEventArgs e);
}
