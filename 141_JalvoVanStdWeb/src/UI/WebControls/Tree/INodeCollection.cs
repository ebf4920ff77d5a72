/*
 * Declares a node collection whose Add builds a node from an id; lookups work by node or by id.
 */
using System;
using System.Collections;

namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
	/// <summary>
	/// Summary description for INodeCollection.
	/// </summary>
	public interface INodeCollection : ICollection, IConvertible
	{
		INode this[int index] {get; }
		INode Add(string nodeId);
		void Clear();
		bool Contains(INode node);
		bool Contains(string nodeId);
		int IndexOf(INode node);
	}
}
