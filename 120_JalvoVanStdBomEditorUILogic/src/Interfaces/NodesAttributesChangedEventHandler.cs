/*
 * Handler receiving an array of node attribute change arguments in one call.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void NodesAttributesChangedEventHandler(NodeAttributeChangedEventArgs[] nodes);
}
