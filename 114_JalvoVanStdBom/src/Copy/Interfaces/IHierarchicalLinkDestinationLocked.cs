/*
 * Declares a check on whether links of the given types may be added under a destination node.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
	public interface IHierarchicalLinkDestinationLocked
	{
		bool CanAddToDestination( INode destinationNode, IBaseLinkNodeType[] linkNodesTypes );
	}
}
