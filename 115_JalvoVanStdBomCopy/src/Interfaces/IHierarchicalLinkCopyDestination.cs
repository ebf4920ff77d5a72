using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    /// <summary>
    /// This interface is used for indicating a destination for copying actual nodes are pointed to the object using
    /// or are a part of a hierarchical link. After for other loaded nodes, it is useful for further work with such
    /// destinations, to be able to get the link assigned for nodes.
    /// </summary>
    public interface IHierarchicalLinkCopyDestination : ICopyDestinationDetails, ICopyDestination
    {
        /// <summary>
        /// This function enables to get a link, which links nodeToConnect to the object
        /// </summary>
        /// <param name="nodeToConnect">
        /// Child node of a hierarchical link
        /// </param>
        /// <returns>
        /// The link, referred in the operation as a hierarchical link. Actually this function returns the link between
        /// nodeToConnect and the node it is connected to (the last parent node)
        /// </returns>
        ILink GetHierarchicalLinkForNode(INode nodeToConnect);
    }
}
