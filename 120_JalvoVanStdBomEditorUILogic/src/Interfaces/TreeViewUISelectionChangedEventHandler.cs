/*
 * Handler receiving both the newly selected tree nodes and the deselected ones.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void TreeViewUISelectionChangedEventHandler(ITreeViewNode[] newSelectedNodes, ITreeViewNode[] deselectedNodes);
}
