/*
 * Describes a paging change in a tree grid for handlers: the Paging object, the parent node, the
 * relation, the sorting columns, the command name and the depth, all fixed at construction.
 */
using System;
using System.Collections;
using JalvoVan.Std.Foundation.Data.Relation;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	public class TreeGridPageChangedEventArgs : EventArgs
	{
		public TreeGridPageChangedEventArgs(Node parentNode, Paging paging, IRelation relation, IList sortingColumns, string commandName, int depth)
		{
			this.paging = paging;
			this.parentNode = parentNode;
			this.relation = relation;
			this.sortingColumns = sortingColumns;
			this.commandName = commandName;
			this.depth = depth;
		}

		private Paging paging;
		public Paging Paging
		{
			get
			{
				return paging;
			}
		}

		private Node parentNode;
		public Node ParentNode
		{
			get
			{
				return parentNode;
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
		/// The list is kept by reference, so a handler that changes it also changes the caller's
		/// list.
		/// </summary>
		private IList sortingColumns;
		public IList SortingColumns
		{
			get
			{
				return sortingColumns;
			}
		}

		private string commandName;
		public string CommandName
		{
			get
			{
				return commandName;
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
