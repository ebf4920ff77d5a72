/*
 * Three composite controls that build their child controls in CreateChildControls and expose them
 * to client-side scripts through a ControlClientSideSupport created on first use. UrlEdit pairs a
 * URL text box with a link that opens the URL. RelativeTime reads an amount and a unit and turns
 * them into a date offset. HTMLBrowser wraps an iframe in a table with one cell. Properties that
 * touch child controls call EnsureChildControls first, so they work before the controls would
 * otherwise have been created.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.ClientSide;

namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>An edit box for a URL with a link that opens it (only the link when read only).</summary>
	public class UrlEdit : WebControl, INamingContainer, IClientSideProvider
	{
		private System.Web.UI.WebControls.TextBox urlTextBox = new System.Web.UI.WebControls.TextBox();
		private HyperLink openLink = new HyperLink();
		private ClientSideSupport clientSideSupport;

		public UrlEdit() : base(HtmlTextWriterTag.Span)
		{
		}

		public bool ReadOnly
		{
			get { return ViewState["ReadOnly"] != null && (bool)ViewState["ReadOnly"]; }
			set { ViewState["ReadOnly"] = value; }
		}

		public string Url
		{
			get { EnsureChildControls(); return urlTextBox.Text; }
			set { EnsureChildControls(); urlTextBox.Text = value; }
		}

		public string Target
		{
			// When no target is stored, the link opens in "_blank".
			get { return (string)ViewState["Target"] ?? "_blank"; }
			set { ViewState["Target"] = value; }
		}

		public IClientSideSupport ClientSideSupport
		{
			get
			{
				EnsureChildControls();
				// Created on first access and reused afterwards. The URL text box is the element
				// it is built on.
				return clientSideSupport ?? (clientSideSupport = new ControlClientSideSupport(Page, urlTextBox,
					parent => new UrlEditEvents(Page, this, parent.Controls, parent), null));
			}
		}

		protected override void CreateChildControls()
		{
			urlTextBox.ID = "Url";
			openLink.ID = "Open";
			Controls.Add(urlTextBox);
			Controls.Add(openLink);
		}

		protected override void OnPreRender(EventArgs e)
		{
			EnsureChildControls();
			// Read-only mode hides the text box and shows the HTML-encoded URL as the link text.
			// Otherwise the link text is the entity string for ">>". The link is hidden whenever
			// the URL is empty.
			urlTextBox.Visible = !ReadOnly;
			openLink.NavigateUrl = urlTextBox.Text;
			openLink.Target = Target;
			openLink.Text = ReadOnly ? System.Web.HttpUtility.HtmlEncode(urlTextBox.Text) : "&gt;&gt;";
			openLink.Visible = urlTextBox.Text.Length > 0;
			base.OnPreRender(e);
		}
	}

	/// <summary>A time span relative to now: an amount and a unit (days, weeks, months, years).</summary>
	public class RelativeTime : WebControl, INamingContainer, IClientSideProvider
	{
		private System.Web.UI.WebControls.TextBox amountTextBox = new System.Web.UI.WebControls.TextBox();
		private System.Web.UI.WebControls.DropDownList unitList = new System.Web.UI.WebControls.DropDownList();
		private ClientSideSupport clientSideSupport;

		public RelativeTime() : base(HtmlTextWriterTag.Span)
		{
		}

		public int Amount
		{
			// Empty or non-numeric text reads as 0.
			get { EnsureChildControls(); int amount; return int.TryParse(amountTextBox.Text, out amount) ? amount : 0; }
			set { EnsureChildControls(); amountTextBox.Text = value.ToString(); }
		}

		public string Unit
		{
			get { EnsureChildControls(); return unitList.SelectedValue; }
			set { EnsureChildControls(); unitList.SelectedValue = value; }
		}

		/// <summary>The date the span reaches from the given date (a negative amount goes back).</summary>
		public DateTime GetDate(DateTime from)
		{
			// Weeks become 7 × Amount days, so 3 weeks add 21 days. "Days" and any unrecognized
			// unit fall through to plain days, and a negative Amount moves back in time.
			switch (Unit)
			{
				case "Weeks": return from.AddDays(7 * Amount);
				case "Months": return from.AddMonths(Amount);
				case "Years": return from.AddYears(Amount);
				default: return from.AddDays(Amount);
			}
		}

		public IClientSideSupport ClientSideSupport
		{
			get
			{
				EnsureChildControls();
				return clientSideSupport ?? (clientSideSupport = new ControlClientSideSupport(Page, amountTextBox,
					parent => new RelativeTimeEvents(Page, this, parent.Controls, parent), null));
			}
		}

		protected override void CreateChildControls()
		{
			amountTextBox.ID = "Amount";
			amountTextBox.Columns = 4;
			unitList.ID = "Unit";
			// These item texts are the unit names that GetDate switches on.
			unitList.Items.Add("Days");
			unitList.Items.Add("Weeks");
			unitList.Items.Add("Months");
			unitList.Items.Add("Years");
			Controls.Add(amountTextBox);
			Controls.Add(unitList);
		}
	}

	/// <summary>A frame showing the page at Url, in a table that the client scripts show or hide.</summary>
	public class HTMLBrowser : WebControl, INamingContainer, IClientSideProvider
	{
		private Table htmlBrowserTable = new Table();
		private ClientSideSupport clientSideSupport;

		public string Url
		{
			// When no URL is stored, the frame shows about:blank.
			get { return (string)ViewState["Url"] ?? "about:blank"; }
			set { ViewState["Url"] = value; }
		}

		public Table HtmlBrowserTable
		{
			get { EnsureChildControls(); return htmlBrowserTable; }
		}

		public IClientSideSupport ClientSideSupport
		{
			get
			{
				EnsureChildControls();
				return clientSideSupport ?? (clientSideSupport = new ControlClientSideSupport(Page, htmlBrowserTable,
					parent => new HtmlBrowserEvents(Page, this, parent.Controls, parent),
					parent => new HtmlBrowserProperties(Page, this, parent.Controls, parent)));
			}
		}

		protected override void CreateChildControls()
		{
			htmlBrowserTable.ID = "Browser";
			// The table spans the full width of its container, and the iframe inside it is also
			// 100% wide.
			htmlBrowserTable.Width = Unit.Percentage(100);
			TableCell cell = new TableCell();
			cell.Controls.Add(new LiteralControl());
			htmlBrowserTable.Rows.Add(new TableRow());
			htmlBrowserTable.Rows[0].Cells.Add(cell);
			Controls.Add(htmlBrowserTable);
		}

		protected override void OnPreRender(EventArgs e)
		{
			// The iframe markup goes into the literal in the table's only cell during PreRender.
			// It uses the HTML-encoded Url and the control's Height, so a Height of 300px gives
			// height="300px".
			EnsureChildControls();
			((LiteralControl)htmlBrowserTable.Rows[0].Cells[0].Controls[0]).Text =
				"<iframe src=\"" + System.Web.HttpUtility.HtmlEncode(Url) + "\" width=\"100%\" height=\"" + Height + "\" frameborder=\"0\"></iframe>";
			base.OnPreRender(e);
		}
	}
}
