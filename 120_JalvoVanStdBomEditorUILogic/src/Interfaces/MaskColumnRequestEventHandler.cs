/*
 * Handler receiving the tree list column typed as object, so subscribers must cast it.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void MaskColumnRequestEventHandler(object treeListColumn);
}
