using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo;

namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// A grid of rows in the given columns over an inner DataGrid, paged (custom paging: the data
	/// source holds the current page only and VirtualItemCount the total), its items handed to
	/// OnItemDataBound as WebGridItems.
	/// </summary>
	public class WebGrid : WebControl, INamingContainer, IRawWebGrid
	{
		protected ColumnInfoCollection columns = new ColumnInfoCollection();
		private DataGrid grid;
		private object dataSource;

		public event WebGridItemEventHandler ItemDataBound;
		public event WebGridPageChangedEventHandler PageChanged;

		public WebGrid() : base(HtmlTextWriterTag.Div)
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

		private T State<T>(string key, T defaultValue)
		{
			object value = ViewState[key];
			return value == null ? defaultValue : (T)value;
		}

		public bool AllowPaging { get { return State("AllowPaging", false); } set { ViewState["AllowPaging"] = value; } }
		public bool AllowCustomPaging { get { return State("AllowCustomPaging", false); } set { ViewState["AllowCustomPaging"] = value; } }
		public int PageSize { get { return State("PageSize", 10); } set { ViewState["PageSize"] = value; } }
		public int CurrentPageIndex { get { return State("CurrentPageIndex", 0); } set { ViewState["CurrentPageIndex"] = value; } }
		public int VirtualItemCount { get { return State("VirtualItemCount", 0); } set { ViewState["VirtualItemCount"] = value; } }
		/// <summary>Number of page links the pager shows at once.</summary>
		public int PagingWindow { get { return State("PagingWindow", 10); } set { ViewState["PagingWindow"] = value; } }
		/// <summary>The grid is shown empty, without its client scripts.</summary>
		public bool LoadFromEmpty { get { return State("LoadFromEmpty", false); } set { ViewState["LoadFromEmpty"] = value; } }
		/// <summary>Client function called with the item id when an item's link is clicked.</summary>
		public string ClientSideOnClick { get { return State("ClientSideOnClick", String.Empty); } set { ViewState["ClientSideOnClick"] = value; } }

		public string WebGridClientID
		{
			get { return ClientID; }
		}

		public DataGridItemCollection DataGridItems
		{
			get { EnsureChildControls(); return grid.Items; }
		}

		public override void DataBind()
		{
			OnDataBinding(EventArgs.Empty);
			CreateControlHierarchy(true);
			ChildControlsCreated = true;
		}

		protected override void CreateChildControls()
		{
			CreateControlHierarchy(false);
		}

		/// <summary>Makes the inner grid from the columns, bound to the data source when useDataSource.</summary>
		protected virtual void CreateControlHierarchy(bool useDataSource)
		{
			Controls.Clear();
			grid = new DataGrid();
			grid.ID = "Grid";
			grid.AutoGenerateColumns = false;
			grid.AllowPaging = AllowPaging;
			grid.AllowCustomPaging = AllowCustomPaging;
			grid.PageSize = PageSize;
			grid.PagerStyle.Mode = PagerMode.NumericPages;
			grid.PagerStyle.PageButtonCount = PagingWindow;
			foreach (ColumnInfo column in columns)
			{
				grid.Columns.Add(CreateColumn(column));
			}
			grid.ItemDataBound += delegate(object sender, DataGridItemEventArgs e)
			{
				FillLinks(e.Item);
				OnItemDataBound(new WebGridItemEventArgs(new WebGridItem(e.Item)));
			};
			grid.PageIndexChanged += delegate(object sender, DataGridPageChangedEventArgs e) { OnPageChanged(new WebGridPageChangedEventArgs(e.NewPageIndex)); };
			Controls.Add(grid);
			if (useDataSource)
			{
				if (AllowCustomPaging) grid.VirtualItemCount = VirtualItemCount;
				grid.CurrentPageIndex = CurrentPageIndex;
				grid.DataSource = dataSource;
				grid.DataBind();
			}
		}

		private static DataGridColumn CreateColumn(ColumnInfo column)
		{
			DataGridColumn gridColumn;
			HyperLinkColumnInfo hyperLinkColumn = column as HyperLinkColumnInfo;
			if (hyperLinkColumn != null)
			{
				HyperLinkColumn linkColumn = new HyperLinkColumn();
				linkColumn.Target = hyperLinkColumn.Target;
				gridColumn = linkColumn;
			}
			else
			{
				BoundColumn boundColumn = new BoundColumn();
				boundColumn.DataField = column.DataField;
				gridColumn = boundColumn;
			}
			gridColumn.HeaderText = column.HeaderText;
			gridColumn.SortExpression = column.SortExpression;
			gridColumn.Visible = column.Visible;
			gridColumn.ItemStyle.CopyFrom(column.ItemStyle);
			gridColumn.HeaderStyle.CopyFrom(column.HeaderStyle);
			return gridColumn;
		}

		/// <summary>
		/// Sets the links of an item from its row: the field names hold the data source's
		/// "alias.ATTRIBUTE" columns, which the DataGrid's own binding would read as property paths.
		/// </summary>
		private void FillLinks(DataGridItem item)
		{
			DataRowView row = item.DataItem as DataRowView;
			if (row == null) return;
			for (int i = 0; i < columns.Count; i++)
			{
				HyperLinkColumnInfo column = columns[i] as HyperLinkColumnInfo;
				if (column == null || item.Cells[i].Controls.Count == 0) continue;
				HyperLink link = (HyperLink)item.Cells[i].Controls[0];
				link.Text = column.FormatText(row.Row);
				link.NavigateUrl = TreeGrid.ColumnCells.Value(row.Row, column.DataNavigateUrlField);
			}
		}

		protected virtual void OnItemDataBound(WebGridItemEventArgs e)
		{
			if (ItemDataBound != null) ItemDataBound(this, e);
		}

		/// <summary>Moves to the new page; the page's handler binds the data again.</summary>
		protected virtual void OnPageChanged(WebGridPageChangedEventArgs e)
		{
			CurrentPageIndex = e.NewPageIndex;
			if (PageChanged != null) PageChanged(this, e);
		}
	}
}
