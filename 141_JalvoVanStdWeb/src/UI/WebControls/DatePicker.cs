/*
 * Two date editors, each a span holding a server text box and a ModalDialog button that writes its
 * answer into that box. Dates are stored only as the box's text in the invariant yyyy-MM-dd form
 * and are parsed back on every read, so an entry that does not parse reads as null. ReadOnly is
 * kept in view state and applied in OnPreRender, which also hides the dialog and points it at the
 * box's client id.
 */
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.ClientSide;

namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>A date edit box with a button opening the select-date dialog (none when read only).</summary>
	public class DatePicker : WebControl, INamingContainer, IClientSideProvider
	{
		private System.Web.UI.WebControls.TextBox dateTextBox = new System.Web.UI.WebControls.TextBox();
		private ModalDialog selectDateDialog = new ModalDialog();
		private ClientSideSupport clientSideSupport;

		public DatePicker() : base(HtmlTextWriterTag.Span)
		{
		}

		public bool ReadOnly
		{
			get { return ViewState["ReadOnly"] != null && (bool)ViewState["ReadOnly"]; }
			set { ViewState["ReadOnly"] = value; }
		}

		/// <summary>The date shown, in the invariant short form yyyy-MM-dd; null when empty or not a date.</summary>
		public DateTime? Value
		{
			get
			{
				EnsureChildControls();
				DateTime value;
				// Parsing uses the invariant culture, so the result does not depend on the
				// server's culture; empty or unparsable text gives null.
				return DateTime.TryParse(dateTextBox.Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : null;
			}
			set
			{
				EnsureChildControls();
				// Null clears the box.
				dateTextBox.Text = value.HasValue ? value.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : String.Empty;
			}
		}

		public ModalDialog SelectDateDialog
		{
			get { EnsureChildControls(); return selectDateDialog; }
		}

		public System.Web.UI.WebControls.TextBox DateEditControl
		{
			get { EnsureChildControls(); return dateTextBox; }
		}

		public IClientSideSupport ClientSideSupport
		{
			get
			{
				EnsureChildControls();
				return clientSideSupport ?? (clientSideSupport = new ControlClientSideSupport(Page, dateTextBox,
					parent => new DatePickerEvents(Page, this, parent.Controls, parent), null));
			}
		}

		protected override void CreateChildControls()
		{
			dateTextBox.ID = "Date";
			selectDateDialog.ID = "SelectDate";
			Controls.Add(dateTextBox);
			Controls.Add(selectDateDialog);
		}

		protected override void OnPreRender(EventArgs e)
		{
			EnsureChildControls();
			dateTextBox.ReadOnly = ReadOnly;
			selectDateDialog.Visible = !ReadOnly;
			// Set at pre-render because by then the box sits in its final place in the tree and
			// its ClientID matches the rendered element.
			selectDateDialog.TargetControlID = dateTextBox.ClientID;
			base.OnPreRender(e);
		}
	}

	/// <summary>A date range edit box ("from - to") with a button opening the select-range dialog.</summary>
	public class DateRangePicker : WebControl, INamingContainer, IClientSideProvider
	{
		/// <summary>
		/// The spaces matter: the dashes inside yyyy-MM-dd have none around them, so splitting on "
		/// - " never cuts a date apart.
		/// </summary>
		private const string Separator = " - ";
		private System.Web.UI.WebControls.TextBox rangeTextBox = new System.Web.UI.WebControls.TextBox();
		private ModalDialog selectDateRangeDialog = new ModalDialog();
		private ClientSideSupport clientSideSupport;

		public DateRangePicker() : base(HtmlTextWriterTag.Span)
		{
		}

		public bool ReadOnly
		{
			get { return ViewState["ReadOnly"] != null && (bool)ViewState["ReadOnly"]; }
			set { ViewState["ReadOnly"] = value; }
		}

		public ModalDialog SelectDateRangeDialog
		{
			get { EnsureChildControls(); return selectDateRangeDialog; }
		}

		public System.Web.UI.WebControls.TextBox DateRangeEditControl
		{
			get { EnsureChildControls(); return rangeTextBox; }
		}

		public DateTime? From
		{
			get { return Part(0); }
			// Reads the current To before writing, so setting one end keeps the other.
			set { SetRange(value, To); }
		}

		public DateTime? To
		{
			get { return Part(1); }
			set { SetRange(From, value); }
		}

		private DateTime? Part(int index)
		{
			// Exactly two parts are needed: empty text splits into one part and gives null for
			// both ends; for a text such as "D - " From parses D while To meets "" and gives null.
			string[] parts = DateRangeEditControl.Text.Split(new string[] { Separator }, StringSplitOptions.None);
			DateTime value;
			return parts.Length == 2 && DateTime.TryParse(parts[index], CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : null;
		}

		private void SetRange(DateTime? from, DateTime? to)
		{
			// A missing end is left empty, so SetRange(null, null) writes just " - ".
			DateRangeEditControl.Text = (from.HasValue ? from.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : String.Empty)
				+ Separator + (to.HasValue ? to.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : String.Empty);
		}

		public IClientSideSupport ClientSideSupport
		{
			// Unlike the other controls, this builds its own support class and does not call
			// EnsureChildControls first.
			get { return clientSideSupport ?? (clientSideSupport = new DateRangePickerClientSideSupport(Page, this)); }
		}

		protected override void CreateChildControls()
		{
			rangeTextBox.ID = "Range";
			selectDateRangeDialog.ID = "SelectRange";
			Controls.Add(rangeTextBox);
			Controls.Add(selectDateRangeDialog);
		}

		protected override void OnPreRender(EventArgs e)
		{
			EnsureChildControls();
			rangeTextBox.ReadOnly = ReadOnly;
			selectDateRangeDialog.Visible = !ReadOnly;
			selectDateRangeDialog.TargetControlID = rangeTextBox.ClientID;
			base.OnPreRender(e);
		}
	}
}
