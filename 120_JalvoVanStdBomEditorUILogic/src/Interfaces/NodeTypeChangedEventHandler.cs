/*
 * Handler receiving the newly chosen node type name as a string.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void NodeTypeChangedEventHandler(string newNodeType);
}
