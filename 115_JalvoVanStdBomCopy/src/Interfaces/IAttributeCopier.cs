namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    /// <summary>
    /// Copies attribute values from a source node onto its copy, as directed by the node mapping.
    /// </summary>
    public interface IAttributeCopier
    {
        void CopyNodeAttributes(JalvoVan.Std.Data.Interfaces.INode sourceNode, JalvoVan.Std.Data.Interfaces.INode destinationNode, JalvoVan.Std.Bom.Maps.Interfaces.INodeMapping nodeMapping);
    }

}
