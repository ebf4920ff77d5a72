/*
 * Handler signature for events that carry GridRowUpdatedEventArgs.
 */
namespace JalvoVan.Std.VC.UI.Controls
{
    internal delegate void GridRowUpdatedEventHandler(object sender, GridRowUpdatedEventArgs e);
}
