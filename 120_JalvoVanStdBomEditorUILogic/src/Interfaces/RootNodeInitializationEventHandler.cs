/*
 * Handler receiving the root node together with its base link node type.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void RootNodeInitializationEventHandler(INode node, IBaseLinkNodeType linkNodeType);
}
