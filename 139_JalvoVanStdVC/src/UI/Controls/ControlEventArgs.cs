/*
 * Handler signature for events that carry ControlEventArgs.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    public delegate void ControlEventHandler(object sender, ControlEventArgs e);
}
