/*
 * Handler signature for events that carry CommandEventArgs.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
}
