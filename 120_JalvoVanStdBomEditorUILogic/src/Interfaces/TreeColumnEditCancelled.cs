/*
 * Parameterless handler signalling that a tree column edit was cancelled.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void TreeColumnEditCancelledEventHandler();
}
