/*
 * Handler signature for events that carry GridRowCreatedEventArgs.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    internal delegate void GridRowCreatedEventHandler(object sender, GridRowCreatedEventArgs e);
}
