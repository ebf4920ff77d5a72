/*
 * Contract for copying a source node's attributes onto a destination node, guided by a node
 * mapping.
 */
namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IAttributeCopier
    {
        void CopyNodeAttributes(global::JalvoVan.Std.Data.Interfaces.INode sourceNode, global::JalvoVan.Std.Data.Interfaces.INode destinationNode, global::JalvoVan.Std.Bom.Maps.Interfaces.INodeMapping nodeMapping);
    }

}
