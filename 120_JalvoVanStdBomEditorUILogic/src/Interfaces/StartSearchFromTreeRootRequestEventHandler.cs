/*
 * Parameterless handler requesting that a search restart from the tree root.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void StartSearchFromTreeRootRequestEventHandler();
}
