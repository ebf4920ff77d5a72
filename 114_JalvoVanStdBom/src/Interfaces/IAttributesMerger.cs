/*
 * Declares merging a given set of attributes from a source node into a destination node, with a
 * success result, and computing incremental attributes for the same node pair and attribute set.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IAttributesMerger
	{
		bool MergeAttributes(INode sourceNode, INode destinationNode, IAttributeDefinitionCollection mergedAttributes);
		INodeAttributes CalculateIncrementalAttributes(INode sourceNode, INode destinationNode, IAttributeDefinitionCollection mergedAttributes);
	}
}
