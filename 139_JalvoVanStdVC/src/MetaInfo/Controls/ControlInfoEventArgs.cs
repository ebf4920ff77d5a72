/*
 * Handler signature for events that carry ControlInfoEventArgs.
 */
namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public delegate void ControlInfoEventHandler(object sender, ControlInfoEventArgs e);
}
