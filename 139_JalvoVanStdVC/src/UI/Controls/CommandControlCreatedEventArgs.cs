/*
 * Handler signature for events that carry CommandControlCreatedEventArgs.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    public delegate void CommandControlCreatedEventHandler(object sender, CommandControlCreatedEventArgs e);
}
