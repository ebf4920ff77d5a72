/*
 * Keeps a tree of nodes whose data lives as rows of one DataTable. NodeCollection objects hold the
 * parent/child structure, and the Tree keeps a registry from id to node that turns posted ids back
 * into nodes. Rendering walks the roots, one page of them when paging is on, and recurses into
 * expanded nodes, writing links whose post-back arguments have the form command:id or page:index.
 * RaisePostBackEvent splits that argument, updates paging or expansion state and raises the
 * matching event. Paging settings and the checked ids are stored in ViewState, so they persist
 * across post-backs.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Runtime.Serialization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
	/// <summary>
	/// A tree of nodes kept as rows of one table (ID, ParentID, Text, Data, Checked, NavigateUrl, Images);
	/// expanded nodes show their children, the roots are paged. Clicks, expand/collapse and page
	/// changes come back as post-back events.
	/// </summary>
	public class Tree : WebControl, IPostBackEventHandler
	{
		private DataSet dataSource;
		private NodeCollection roots;
		/// <summary>
		/// Maps each node id to its Node. NodeCollection.Add fills it, RemoveNodeFromRegistry drops
		/// single entries, and FindNode reads it to resolve a posted id.
		/// </summary>
		private Hashtable registry = new Hashtable();

		public event TreeItemClickEventHandler ItemClick;
		public event TreeItemExpandEventHandler ItemExpand;
		public event TreeItemCollapseEventHandler ItemCollapse;
		public event TreeItemCommandEventHandler ItemCommand;
		public event TreePageIndexChangedEventHandler PageIndexChanged;

		public Tree() : base(HtmlTextWriterTag.Div)
		{
			dataSource = new DataSet();
			DataTable table = dataSource.Tables.Add("MainTable");
			// Every column is a string except Checked, which is bool. NodeCollection.Add sets only
			// ID on a new row.
			foreach (string column in new string[] { "ID", "ParentID", "Text", "Data", "NavigateUrl", "Images" })
			{
				table.Columns.Add(column, typeof(string));
			}
			table.Columns.Add("Checked", typeof(bool));
			// The root collection has no parent node, so its serialization keys start with a bare
			// dot (see NodeCollection.Prefix).
			roots = new NodeCollection(null, table, this);
		}

		public INodeCollection Roots
		{
			get { return roots; }
		}

		public int PageSize
		{
			// When nothing is stored in ViewState the defaults are 10 roots per page, paging off
			// and page index 0.
			get { return ViewState["PageSize"] == null ? 10 : (int)ViewState["PageSize"]; }
			set { ViewState["PageSize"] = value; }
		}

		public bool AllowPaging
		{
			get { return ViewState["AllowPaging"] != null && (bool)ViewState["AllowPaging"]; }
			set { ViewState["AllowPaging"] = value; }
		}

		public int CurrentPageIndex
		{
			get { return ViewState["CurrentPageIndex"] == null ? 0 : (int)ViewState["CurrentPageIndex"]; }
			set { ViewState["CurrentPageIndex"] = value; }
		}

		/// <summary>Ids of the checked nodes.</summary>
		private StringCollection SelectedNodes
		{
			get
			{
				// Created on first access and kept in ViewState, so the set of checked ids
				// persists across post-backs. It holds ids, not nodes.
				if (ViewState["SelectedNodes"] == null)
				{
					ViewState["SelectedNodes"] = new StringCollection();
				}
				return (StringCollection)ViewState["SelectedNodes"];
			}
		}

		public bool IsSelected(string nodeId)
		{
			return SelectedNodes.Contains(nodeId);
		}

		public void SetSelectedNode(string nodeId, bool selected)
		{
			// An id that is already present is not added again, so each id appears at most once.
			// Clearing an id that is not in the set leaves the set unchanged.
			if (selected && !SelectedNodes.Contains(nodeId))
			{
				SelectedNodes.Add(nodeId);
			}
			else if (!selected)
			{
				SelectedNodes.Remove(nodeId);
			}
		}

		/// <summary>The node of that id, or null.</summary>
		public INode FindNode(string nodeId)
		{
			// Hashtable indexing yields null for a missing key, so an unknown id returns null.
			return (INode)registry[nodeId];
		}

		internal void AddNodeToRegistry(Node node)
		{
			registry[node.Id] = node;
		}

		internal void RemoveNodeFromRegistry(Node node)
		{
			registry.Remove(node.Id);
			// A node that leaves the tree is also unselected, so SelectedNodes keeps no ids of
			// removed nodes.
			SetSelectedNode(node.Id, false);
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			// The argument must contain a colon. The text before the first colon is the command
			// and the rest is a page index or a node id, so "expand:a:b" gives command "expand"
			// and id "a:b".
			int colon = eventArgument.IndexOf(':');
			string command = eventArgument.Substring(0, colon), argument = eventArgument.Substring(colon + 1);
			if (command == "page")
			{
				// The index is stored before PageIndexChanged is raised, so handlers already see
				// the new page in CurrentPageIndex.
				CurrentPageIndex = int.Parse(argument);
				if (PageIndexChanged != null) PageIndexChanged(this, new TreePageIndexChangedEventArgs(CurrentPageIndex));
				return;
			}
			INode node = FindNode(argument);
			if (node == null)
			{
				// Every command other than page needs a registered node. An id missing from the
				// registry, such as that of a node deleted before the post-back, ends in this
				// exception.
				throw new DeletedNodeInaccessibleException();
			}
			switch (command)
			{
				case "click":
					if (ItemClick != null) ItemClick(this, new TreeItemClickEventArgs(node));
					break;
				case "expand":
					// The state changes before the event is raised, so an ItemExpand or
					// ItemCollapse handler sees the node already expanded or collapsed.
					node.Expand();
					if (ItemExpand != null) ItemExpand(this, new TreeItemEventArgs(node));
					break;
				case "collapse":
					node.Collapse();
					if (ItemCollapse != null) ItemCollapse(this, new TreeItemEventArgs(node));
					break;
				default:
					// Any command other than click, expand and collapse is passed on through
					// ItemCommand together with its name.
					if (ItemCommand != null) ItemCommand(this, new TreeItemCommandEventArgs(command, node));
					break;
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// With 25 roots, PageSize 10 and page index 2: first = 20 and last = min(25, 30) = 25,
			// so roots 20 to 24 are drawn. Without paging, all roots are drawn.
			int first = AllowPaging ? CurrentPageIndex * PageSize : 0;
			int last = AllowPaging ? Math.Min(roots.Count, first + PageSize) : roots.Count;
			for (int i = first; i < last; i++)
			{
				RenderNode(writer, roots[i], 0);
			}
			if (AllowPaging && roots.Count > PageSize)
			{
				// Ceiling division gives (25 + 9) / 10 = 3 pages. The pager appears only when the
				// roots do not fit on one page, and the current page is shown in bold instead of
				// as a link.
				int pageCount = (roots.Count + PageSize - 1) / PageSize;
				for (int page = 0; page < pageCount; page++)
				{
					writer.Write(page == CurrentPageIndex ? "<b>" + (page + 1) + "</b> "
						: "<a href=\"javascript:" + PostBack("page:" + page) + "\">" + (page + 1) + "</a> ");
				}
			}
		}

		private string PostBack(string argument)
		{
			// Without a Page there is no post-back reference, and the href becomes a bare
			// "javascript:" with nothing to run.
			return Page != null ? Page.ClientScript.GetPostBackEventReference(this, argument) : String.Empty;
		}

		private void RenderNode(HtmlTextWriter writer, INode node, int depth)
		{
			// Each level indents 16 pixels, so a node at depth 2 gets padding-left:32px.
			writer.Write("<div style=\"padding-left:" + (depth * 16) + "px\">");
			if (node.Children.Count > 0)
			{
				// Only nodes with children get the +/- toggle. It posts collapse:id when the node
				// is expanded and expand:id when it is collapsed.
				writer.Write("<a href=\"javascript:" + PostBack((node.IsExpanded ? "collapse:" : "expand:") + node.Id) + "\">" + (node.IsExpanded ? "-" : "+") + "</a> ");
			}
			foreach (string imageUrl in node.Images)
			{
				writer.Write("<img border=\"0\" alt=\"\" height=16 width=16 src=\"" + HttpUtility.HtmlAttributeEncode(imageUrl) + "\"/>");
			}
			string text = HttpUtility.HtmlEncode(node.Text);
			// A node with a NavigateUrl links straight to that URL. Otherwise its encoded text
			// posts back click:id, which raises ItemClick.
			writer.Write(node.NavigateUrl.Length > 0 ? "<a href=\"" + HttpUtility.HtmlAttributeEncode(node.NavigateUrl) + "\">" + text + "</a>"
				: "<a href=\"javascript:" + PostBack("click:" + node.Id) + "\">" + text + "</a>");
			writer.Write("</div>");
			// The children of a collapsed node are not written at all, rather than written and
			// hidden.
			if (node.IsExpanded)
			{
				foreach (INode child in node.Children)
				{
					RenderNode(writer, child, depth + 1);
				}
			}
		}
	}

	/// <summary>The child nodes of a node (or the roots of a tree); their rows live in the tree's table.</summary>
	internal class NodeCollection : ArrayList, INodeCollection
	{
		private Node parentNode;
		private DataTable table;
		private Tree tree;

		public NodeCollection(Node parentNode, DataTable table, Tree tree)
		{
			this.parentNode = parentNode;
			this.table = table;
			this.tree = tree;
		}

		/// <summary>Reads back the children that GetObjectData wrote under "&lt;parent id&gt;.children".</summary>
		public NodeCollection(Node parentNode, Tree tree, DataSet dataSource, string tableName, SerializationInfo info)
			: this(parentNode, dataSource.Tables[tableName], tree)
		{
			foreach (string id in (string[])info.GetValue(Prefix + "children", typeof(string[])))
			{
				base.Add(new Node(this, parentNode, tree, dataSource, id, info));
			}
		}

		private string Prefix
		{
			// Roots use "." and the children of node "a" use "a.", so their id lists are stored
			// under ".children" and "a.children".
			get { return (parentNode == null ? String.Empty : parentNode.Id) + "."; }
		}

		public new INode this[int index]
		{
			get { return (INode)base[index]; }
		}

		/// <summary>Adds a node of that id (ids are unique in the tree).</summary>
		public INode Add(string nodeId)
		{
			// The id is checked against the registry of the whole tree, not only this collection,
			// before any row is created.
			if (tree.FindNode(nodeId) != null)
			{
				throw new ArgumentException("A node with this id exists already.", "nodeId");
			}
			// The new row carries only the id. The node is then linked to its parent and to this
			// collection, and added both here and to the registry, so FindNode can reach it at
			// once.
			DataRow row = table.NewRow();
			row["ID"] = nodeId;
			table.Rows.Add(row);
			Node node = new Node(row, tree);
			node.SetParentNode(parentNode);
			node.ParentNodes = this;
			base.Add(node);
			tree.AddNodeToRegistry(node);
			return node;
		}

		public bool Contains(INode node)
		{
			return base.Contains(node);
		}

		public bool Contains(string nodeId)
		{
			foreach (INode node in this)
			{
				if (node.Id == nodeId) return true;
			}
			return false;
		}

		public int IndexOf(INode node)
		{
			return base.IndexOf(node);
		}

		public override void Clear()
		{
			// Loops until the list is empty, deleting the first node each time. It can finish only
			// if each Delete takes the node out of this list.
			while (Count > 0)
			{
				this[0].Delete();
			}
		}

		internal NodeCollection Clone(Node newParentNode, DataTable newTable, Tree tree)
		{
			NodeCollection clone = new NodeCollection(newParentNode, newTable, tree);
			foreach (Node node in this)
			{
				// Looks up the node's row in the new table by key, or else with a filter in which
				// each single quote is doubled, e.g. O'Neil becomes ID='O''Neil'.
				DataRow newRow = newTable.Rows.Find(node.Id) ?? newTable.Select("ID='" + node.Id.Replace("'", "''") + "'")[0];
				clone.AddNode(node.Clone(newRow, tree, newParentNode, clone));
			}
			return clone;
		}

		private void AddNode(Node node)
		{
			base.Add(node);
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			string[] ids = new string[Count];
			for (int i = 0; i < Count; i++)
			{
				ids[i] = this[i].Id;
				((Node)base[i]).GetObjectData(info, context);
			}
			// Each node writes its own data before the id array is stored. The deserializing
			// constructor reads this array back and rebuilds the nodes in the same order.
			info.AddValue(Prefix + "children", ids);
		}

		#region IConvertible: a node collection converts to no other type
		/// <summary>
		/// Every conversion except the one to string throws. ToString(provider) ignores the
		/// provider.
		/// </summary>
		public TypeCode GetTypeCode() { return TypeCode.Object; }
		private static InvalidCastException NoConversion() { return new InvalidCastException("A node collection cannot be converted."); }
		public bool ToBoolean(IFormatProvider provider) { throw NoConversion(); }
		public char ToChar(IFormatProvider provider) { throw NoConversion(); }
		public sbyte ToSByte(IFormatProvider provider) { throw NoConversion(); }
		public byte ToByte(IFormatProvider provider) { throw NoConversion(); }
		public short ToInt16(IFormatProvider provider) { throw NoConversion(); }
		public ushort ToUInt16(IFormatProvider provider) { throw NoConversion(); }
		public int ToInt32(IFormatProvider provider) { throw NoConversion(); }
		public uint ToUInt32(IFormatProvider provider) { throw NoConversion(); }
		public long ToInt64(IFormatProvider provider) { throw NoConversion(); }
		public ulong ToUInt64(IFormatProvider provider) { throw NoConversion(); }
		public float ToSingle(IFormatProvider provider) { throw NoConversion(); }
		public double ToDouble(IFormatProvider provider) { throw NoConversion(); }
		public decimal ToDecimal(IFormatProvider provider) { throw NoConversion(); }
		public DateTime ToDateTime(IFormatProvider provider) { throw NoConversion(); }
		public string ToString(IFormatProvider provider) { return ToString(); }
		public object ToType(Type conversionType, IFormatProvider provider) { throw NoConversion(); }
		#endregion
	}

	public class TreeItemEventArgs : EventArgs
	{
		private INode node;

		public TreeItemEventArgs(INode node)
		{
			this.node = node;
		}

		public INode Node
		{
			get { return node; }
		}
	}

	public class TreeItemClickEventArgs : TreeItemEventArgs
	{
		public TreeItemClickEventArgs(INode node) : base(node)
		{
		}
	}

	public class TreeItemCommandEventArgs : TreeItemEventArgs
	{
		private string commandName;

		public TreeItemCommandEventArgs(string commandName, INode node) : base(node)
		{
			this.commandName = commandName;
		}

		public string CommandName
		{
			get { return commandName; }
		}
	}

	public class TreePageIndexChangedEventArgs : EventArgs
	{
		private int newPageIndex;

		public TreePageIndexChangedEventArgs(int newPageIndex)
		{
			this.newPageIndex = newPageIndex;
		}

		public int NewPageIndex
		{
			get { return newPageIndex; }
		}
	}
}
