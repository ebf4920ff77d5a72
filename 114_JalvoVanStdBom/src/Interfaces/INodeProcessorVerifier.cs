/*
 * Declares a check on a node operation, given the node, the operation, a source node and a target
 * node.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface INodeProcessorVerifier
	{
		void ProcessingAllowed(INode node, NodeOperations nodeOperation, INode sourceNode, INode targetNode );
	}
}
