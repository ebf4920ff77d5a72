/*
 * Renders a data table as an HTML table: an optional header row, one row per data row of the
 * current page and a pager row of post-back links. GetDataTable picks the table out of the data
 * source, and ColumnCells fills each cell from a ColumnInfo and the data row. Before each finished
 * row is written, it is passed to ItemDataBound as a Node that wraps the data row and its identity
 * values. A pager click posts back a page index, which RaisePostBackEvent runs through the
 * cancelable PageIndexChanging before storing it. The remaining types carry styles, paging data
 * and event arguments.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Foundation.Data.Relation;
using JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo;

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid
{
	/// <summary>
	/// A grid of the rows of its data source (a DataTable, a DataSet or a relation set over a
	/// DataSet: its first table) in the given columns, one page at a time; the pager posts back
	/// the new page index.
	/// </summary>
	public class TreeGrid : WebControl, IPostBackEventHandler
	{
		/// <summary>
		/// This is a plain field, not kept in ViewState, so on a post-back it is null until it is
		/// set again.
		/// </summary>
		private object dataSource;
		private ColumnInfoCollection columns = new ColumnInfoCollection();
		private TreeGridStyle treeGridStyle = new TreeGridStyle();

		public event TreeGridItemEventHandler ItemDataBound;
		public event TreeGridPagerPageIndexChangingEventHandler PageIndexChanging;
		public event TreeGridPagerPageIndexChangedEventHandler PageIndexChanged;
		public event TreeGridShowHeadersEventHandler ShowHeadersChecking;

		public TreeGrid() : base(HtmlTextWriterTag.Table)
		{
		}

		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; }
		}

		public ColumnInfoCollection Columns
		{
			get { return columns; }
		}

		public TreeGridStyle TreeGridStyle
		{
			get { return treeGridStyle; }
		}

		/// <summary>Columns whose values identify a row (the node's identity).</summary>
		public string[] IdentityColumns
		{
			// When unset this returns an empty array, and Node.IdentityValues is then empty too.
			get { return (string[])ViewState["IdentityColumns"] ?? new string[0]; }
			set { ViewState["IdentityColumns"] = value; }
		}

		public bool AllowPaging
		{
			get { return ViewState["AllowPaging"] != null && (bool)ViewState["AllowPaging"]; }
			set { ViewState["AllowPaging"] = value; }
		}

		public int PageSize
		{
			get { return ViewState["PageSize"] == null ? 10 : (int)ViewState["PageSize"]; }
			set { ViewState["PageSize"] = value; }
		}

		public int CurrentPageIndex
		{
			get { return ViewState["CurrentPageIndex"] == null ? 0 : (int)ViewState["CurrentPageIndex"]; }
			set { ViewState["CurrentPageIndex"] = value; }
		}

		public bool ShowHeaders
		{
			// Headers are shown unless turned off. Paging defaults to off, with 10 rows per page.
			get { return ViewState["ShowHeaders"] == null || (bool)ViewState["ShowHeaders"]; }
			set { ViewState["ShowHeaders"] = value; }
		}

		/// <summary>The table shown: the data source's, or its data set's first table.</summary>
		protected DataTable GetDataTable()
		{
			// A relation set is first unwrapped to its DataSource. A DataSet yields its first
			// table, or null when it has no tables, and any other type (or null) yields null.
			object source = dataSource is IRelationSet ? ((IRelationSet)dataSource).DataSource : dataSource;
			if (source is DataSet)
			{
				return ((DataSet)source).Tables.Count > 0 ? ((DataSet)source).Tables[0] : null;
			}
			return source as DataTable;
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			// The posted argument is the bare page index, e.g. "3".
			TreeGridPagerPageChangedEventArgs args = new TreeGridPagerPageChangedEventArgs(CurrentPageIndex, int.Parse(eventArgument));
			if (PageIndexChanging != null) PageIndexChanging(this, args);
			// If a PageIndexChanging handler sets Cancel, CurrentPageIndex stays unchanged and
			// PageIndexChanged is not raised.
			if (!args.Cancel)
			{
				CurrentPageIndex = args.NewPageIndex;
				if (PageIndexChanged != null) PageIndexChanged(this, args);
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			DataTable table = GetDataTable();
			// ShowHeadersChecking handlers can override ShowHeaders for this render only, because
			// the changed value is not stored back.
			TreeGridShowHeadersEventArgs showHeaders = new TreeGridShowHeadersEventArgs(ShowHeaders);
			if (ShowHeadersChecking != null) ShowHeadersChecking(this, showHeaders);
			if (showHeaders.ShowHeaders)
			{
				TableRow header = new TableRow();
				header.ApplyStyle(treeGridStyle.HeaderStyle);
				foreach (ColumnInfo.ColumnInfo column in columns)
				{
					if (!column.Visible) continue;
					TableHeaderCell cell = new TableHeaderCell();
					cell.ApplyStyle(column.HeaderStyle);
					cell.Text = HttpUtility.HtmlEncode(column.HeaderText);
					header.Cells.Add(cell);
				}
				header.RenderControl(writer);
			}
			// The header row is written even without a table. Only the data rows and the pager
			// need one.
			if (table == null) return;
			// Same arithmetic as the Tree: with 25 rows, PageSize 10 and page 2, rows 20 to 24 are
			// shown. An index past the end makes first reach last, so no rows are drawn.
			int first = AllowPaging ? CurrentPageIndex * PageSize : 0;
			int last = AllowPaging ? Math.Min(table.Rows.Count, first + PageSize) : table.Rows.Count;
			for (int i = first; i < last; i++)
			{
				TableRow item = new TableRow();
				// Alternation counts from the first row of the page, so every page starts with
				// ItemStyle.
				item.ApplyStyle((i - first) % 2 == 0 ? treeGridStyle.ItemStyle : treeGridStyle.AlternatingItemStyle);
				foreach (ColumnInfo.ColumnInfo column in columns)
				{
					if (!column.Visible) continue;
					TableCell cell = new TableCell();
					cell.ApplyStyle(column.ItemStyle);
					ColumnCells.Fill(cell, column, table.Rows[i]);
					item.Cells.Add(cell);
				}
				// The event comes after the cells are filled but before the row is rendered, so a
				// handler can still change the TableRow.
				if (ItemDataBound != null) ItemDataBound(this, new TreeGridItemEventArgs(new Node(table.Rows[i], IdentityColumns), item));
				item.RenderControl(writer);
			}
			if (AllowPaging && table.Rows.Count > PageSize)
			{
				RenderPager(writer, (table.Rows.Count + PageSize - 1) / PageSize);
			}
		}

		private void RenderPager(HtmlTextWriter writer, int pageCount)
		{
			TableRow pager = new TableRow();
			TableCell cell = new TableCell();
			cell.ApplyStyle(treeGridStyle.PagerStyle);
			// Spans as many cells as the column collection holds, with a minimum of one when the
			// collection is empty.
			cell.ColumnSpan = Math.Max(1, columns.Count);
			for (int page = 0; page < pageCount; page++)
			{
				// The current page is bold text. Every other page is a link that posts its index,
				// which RaisePostBackEvent parses.
				cell.Text += page == CurrentPageIndex ? "<b>" + (page + 1) + "</b> "
					: "<a href=\"javascript:" + (Page != null ? Page.ClientScript.GetPostBackEventReference(this, page.ToString()) : String.Empty) + "\">" + (page + 1) + "</a> ";
			}
			pager.Cells.Add(cell);
			pager.RenderControl(writer);
		}
	}

	/// <summary>The content of a grid cell from its column and the row.</summary>
	internal class ColumnCells
	{
		internal static void Fill(TableCell cell, ColumnInfo.ColumnInfo column, DataRow row)
		{
			// Link columns get a HyperLink control whose text comes from FormatText. All other
			// columns show the field value HTML-encoded.
			if (column is HyperLinkColumnInfo)
			{
				HyperLinkColumnInfo hyperLinkColumn = (HyperLinkColumnInfo)column;
				HyperLink link = new HyperLink();
				link.Text = hyperLinkColumn.FormatText(row);
				link.NavigateUrl = Value(row, hyperLinkColumn.DataNavigateUrlField);
				link.Target = hyperLinkColumn.Target;
				cell.Controls.Add(link);
			}
			else
			{
				cell.Text = HttpUtility.HtmlEncode(Value(row, column.DataField));
			}
		}

		internal static string Value(DataRow row, string field)
		{
			// An empty field name or a column the table lacks gives an empty string, and
			// Convert.ToString also turns DBNull into an empty string.
			return field.Length > 0 && row.Table.Columns.Contains(field) ? Convert.ToString(row[field]) : String.Empty;
		}
	}

	/// <summary>A row of the grid, known by the values of its identity columns.</summary>
	public class Node
	{
		private DataRow row;
		private string[] identityColumns;

		public Node(DataRow row, string[] identityColumns)
		{
			this.row = row;
			this.identityColumns = identityColumns;
		}

		public DataRow Row
		{
			get { return row; }
		}

		public object this[string column]
		{
			get { return row[column]; }
		}

		public string[] IdentityColumns
		{
			get { return identityColumns; }
		}

		public object[] IdentityValues
		{
			get
			{
				object[] values = new object[identityColumns.Length];
				for (int i = 0; i < values.Length; i++)
				{
					// The values follow the order of identityColumns, so {"A","B"} gives
					// {row["A"], row["B"]}.
					values[i] = row[identityColumns[i]];
				}
				return values;
			}
		}
	}

	/// <summary>Paging of a level of the grid: page index and size.</summary>
	[Serializable]
	public class Paging
	{
		private int pageIndex;
		private int pageSize;

		public Paging(int pageIndex, int pageSize)
		{
			this.pageIndex = pageIndex;
			this.pageSize = pageSize;
		}

		public int PageIndex
		{
			get { return pageIndex; }
			set { pageIndex = value; }
		}

		public int PageSize
		{
			get { return pageSize; }
			set { pageSize = value; }
		}
	}

	/// <summary>What the grid keeps for a level besides its rows: its paging.</summary>
	[Serializable]
	public class ExtendedData
	{
		private Paging paging;

		public ExtendedData(Paging paging)
		{
			this.paging = paging;
		}

		public Paging Paging
		{
			get { return paging; }
		}
	}

	/// <summary>The new values of the edited cells of a row, by column name.</summary>
	public class EditedCells : Hashtable
	{
	}

	internal class SelectedNodeEnumerator : IEnumerator
	{
		private IDictionaryEnumerator selectionInfo;
		private Hashtable extendedDatas;

		internal SelectedNodeEnumerator(IDictionaryEnumerator selectionInfo, Hashtable extendedDatas)
		{
			this.selectionInfo = selectionInfo;
			this.extendedDatas = extendedDatas;
		}

		public object Current
		{
			// Returns the value of the current dictionary entry, which need not be a SelectedNode.
			get { return selectionInfo.Value; }
		}

		/// <summary>Moves to the next selected node.</summary>
		public bool MoveNext()
		{
			// Skips SelectedNode entries whose Selected is false. Entries of any other type are
			// returned as they are.
			while (selectionInfo.MoveNext())
			{
				SelectedNode node = selectionInfo.Value as SelectedNode;
				if (node == null || node.Selected) return true;
			}
			return false;
		}

		public void Reset()
		{
			selectionInfo.Reset();
		}
	}

	/// <summary>
	/// Holds the styles for the grid's parts. RenderContents applies the header and item styles to
	/// rows and the pager style to the pager cell.
	/// </summary>
	public class TreeGridStyle : TableItemStyle
	{
		private TableItemStyle itemStyle = new TableItemStyle();
		private TableItemStyle alternatingItemStyle = new TableItemStyle();
		private TableItemStyle headerStyle = new TableItemStyle();
		private TreeGridPagerStyle pagerStyle = new TreeGridPagerStyle();

		public TableItemStyle ItemStyle { get { return itemStyle; } }
		public TableItemStyle AlternatingItemStyle { get { return alternatingItemStyle; } }
		public TableItemStyle HeaderStyle { get { return headerStyle; } }
		public TreeGridPagerStyle PagerStyle { get { return pagerStyle; } }
	}

	public class TreeGridPagerStyle : Pager.PagerStyle
	{
	}

	public class TreeGridItemEventArgs : EventArgs
	{
		private Node node;
		private TableRow item;

		public TreeGridItemEventArgs(Node node, TableRow item)
		{
			this.node = node;
			this.item = item;
		}

		public Node Node { get { return node; } }
		public TableRow Item { get { return item; } }
	}

	public class TreeGridPagerPageChangedEventArgs : EventArgs
	{
		private int currentPageIndex;
		private int newPageIndex;
		private bool cancel;

		public TreeGridPagerPageChangedEventArgs(int currentPageIndex, int newPageIndex)
		{
			this.currentPageIndex = currentPageIndex;
			this.newPageIndex = newPageIndex;
		}

		public int CurrentPageIndex { get { return currentPageIndex; } }
		public int NewPageIndex { get { return newPageIndex; } }
		/// <summary>
		/// Only Cancel can be set, so a handler can veto the page change but cannot redirect it to
		/// a different page.
		/// </summary>
		public bool Cancel { get { return cancel; } set { cancel = value; } }
	}

	public class TreeGridShowHeadersEventArgs : EventArgs
	{
		private bool showHeaders;

		public TreeGridShowHeadersEventArgs(bool showHeaders)
		{
			this.showHeaders = showHeaders;
		}

		public bool ShowHeaders { get { return showHeaders; } set { showHeaders = value; } }
	}
}

namespace JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo
{
	/// <summary>A column showing the value of a field.</summary>
	[Serializable]
	public class BoundColumnInfo : ColumnInfo
	{
		public BoundColumnInfo()
		{
		}

		public BoundColumnInfo(string dataField)
		{
			SetDataField(dataField);
		}
	}

	/// <summary>
	/// A column of links: the text of DataTextField, or the image of DataImageUrlField (with
	/// ImageToolTip), to the URL of DataNavigateUrlField.
	/// </summary>
	[Serializable]
	public class HyperLinkColumnInfo : ColumnInfo
	{
		/// <summary>
		/// Setting the text field also makes it the column's data field.
		/// </summary>
		public string DataTextField { get { return (string)ViewState["dtf"] ?? String.Empty; } set { ViewState["dtf"] = value; SetDataField(value); } }
		public string DataNavigateUrlField { get { return (string)ViewState["dnuf"] ?? String.Empty; } set { ViewState["dnuf"] = value; } }
		public string DataImageUrlField { get { return (string)ViewState["diuf"] ?? String.Empty; } set { ViewState["diuf"] = value; } }
		public string ImageToolTip { get { return (string)ViewState["itt"] ?? String.Empty; } set { ViewState["itt"] = value; } }
		public string Target { get { return (string)ViewState["t"] ?? String.Empty; } set { ViewState["t"] = value; } }
		public int Width { get { return ViewState["w"] == null ? 0 : (int)ViewState["w"]; } set { ViewState["w"] = value; } }
		public int Height { get { return ViewState["h"] == null ? 0 : (int)ViewState["h"]; } set { ViewState["h"] = value; } }

		/// <summary>The link's markup for a row: its image (none when the image URL is empty) or its encoded text.</summary>
		public string FormatText(DataRow row)
		{
			// When set, the image field takes precedence over the text field. A row whose image
			// URL is empty gets empty link text.
			if (DataImageUrlField.Length > 0)
			{
				string imageUrl = ColumnCells.Value(row, DataImageUrlField);
				return imageUrl.Length == 0 ? String.Empty : FormatImage(imageUrl);
			}
			return HttpUtility.HtmlEncode(ColumnCells.Value(row, DataTextField));
		}

		internal string FormatImage(string imageUrl)
		{
			// Width and height attributes are written only when positive, and the image URL is
			// attribute-encoded.
			return "<IMG border=\"0\" src=\"" + HttpUtility.HtmlAttributeEncode(imageUrl) + "\" alt=\"" + ImageToolTip + "\" title=\"" + ImageToolTip + "\""
				+ (Width > 0 ? " width=\"" + Width + "\"" : String.Empty) + (Height > 0 ? " height=\"" + Height + "\"" : String.Empty) + "/>";
		}
	}
}
