/*
 * Holds the node, column information, relation and depth that a tree grid passes to command
 * handlers. The constructor stores each argument as given, with no null checks, and every property
 * is read-only afterwards.
 */
using System;
using JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	using JalvoVan.Std.Foundation.Data.Relation;

	public class TreeGridCommandEventArgs : EventArgs
	{
		public TreeGridCommandEventArgs(Node node, ColumnInfoCollection columnInfoCollection, IRelation relation, int depth)
		{
			this.node = node;
			this.columnInfoCollection = columnInfoCollection;
			this.relation = relation;
			this.depth = depth;
		}

		private Node node;
		public Node Node
		{
			get
			{
				return node;
			}
		}

		private ColumnInfoCollection columnInfoCollection;
		public ColumnInfoCollection ColumnInfoCollection
		{
			get
			{
				return columnInfoCollection;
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

		/// <summary>
		/// No range is enforced on depth; it is whatever the caller passed.
		/// </summary>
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
