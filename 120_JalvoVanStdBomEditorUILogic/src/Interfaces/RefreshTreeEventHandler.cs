/*
 * Parameterless handler that signals the tree should be refreshed.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void RefreshTreeEventHandler();
}
