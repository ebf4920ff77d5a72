/*
 * Callback raised before a tree cell editor opens, given the node, the column definition and two
 * structure-column flags, where subscribers can set the ref isCellReadOnly to mark the cell
 * read-only.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void ShowingEditorEventHandler(ITreeViewNode treeViewNode,
                                                   bool isStructureColumn,
                                                   bool allowEditStructureColumn,
                                                   ref bool isCellReadOnly,
                                                   IDisplayAttributeDefinition currentColumn);
}
