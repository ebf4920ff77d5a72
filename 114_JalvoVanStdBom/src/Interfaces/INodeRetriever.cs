/*
 * Declares retrieving a node's links to a recursion level and filling a list of tree nodes. It
 * also exposes the direction through IsReverse and reports changes through an event.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces 
{
	public interface INodeRetriever
	{
		bool IsReverse{get;}

		System.Collections.ICollection GetLinks( INode node, int recursiveLevel);

		event NodeRetrieverChangedEventHandler OnChanged;

		void RetrieveTreeNodes(System.Collections.Generic.List<INode> nodes);
	}
}
