/*
 * Passes a per-item command to tree grid handlers: the command name plus the node, relation and
 * depth it concerns, all fixed at construction because every property is read-only.
 */
using System;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	using JalvoVan.Std.Foundation.Data.Relation;

	public class TreeGridItemCommandEventArgs : EventArgs
	{
		public TreeGridItemCommandEventArgs(string commandName, Node node, IRelation relation, int depth)
		{
			this.commandName = commandName;
			this.node = node;
			this.relation = relation;
			this.depth = depth;
		}

		private string commandName;
		public string CommandName
		{
			get
			{
				return commandName;
			}
		}

		private Node node;
		public Node Node
		{
			get
			{
				return node;
			}
		}

		private IRelation relation;
		public IRelation Relation
		{
			get
			{
				return relation;
			}
		}

		private int depth;
		public int Depth
		{
			get
			{
				return depth;
			}
		}
	}
}
