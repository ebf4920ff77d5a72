/*
 * Handler signature for events that carry ControlDescriptorEventArgs.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    internal delegate void ControlDescriptorEventHandler(object sender, ControlDescriptorEventArgs e);
}
