/*
 * Renders one drop-down of world time zones inside a one-cell table and keeps the chosen zone's
 * display text across postbacks. CreateChildControls fills the list from
 * TimeZone.GetAllWorldTimeZones and reselects the stored area text. SaveViewState and
 * LoadViewState carry that text, and LoadPostData replaces it when the list's selected text
 * differs. OnPreRender registers the control for postback data, and Render copies the picker's own
 * style onto the list just before output.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Foundation.Data;

namespace JalvoVan.Std.Web.UI.WebControls
{
	public class TimeZonePicker : WebControl, INamingContainer, IPostBackDataHandler
	{
		#region IPostBackDataHandler Members

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{

		}

		/// <summary>
		/// Returns true only when the key is this control's UniqueID, the list exists and its
		/// selected text differs from the stored area; the new text is copied into timeZoneArea
		/// first.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			if (postDataKey == this.UniqueID && selectTimeZone != null && selectTimeZone.SelectedItem.Text != this.timeZoneArea)
			{
				timeZoneArea = selectTimeZone.SelectedItem.Text;
				return true;
			}
			return false;
		}

		#endregion

		#region Private members

		private const string SelectTimeZoneId = "TimeZonePicker_SelectTimeZoneId";

		private DropDownList selectTimeZone = null;
		private string timeZoneArea = string.Empty;

		#endregion

		#region Constructor

		// Constructor
		public TimeZonePicker()
		{

		}

		#endregion

		#region Private methods

		private void LoadSelectTimeZoneControl()
		{
			ListItem listItem;

			// Each key becomes the item text and its value, as a string, becomes the item value,
			// which TimeZoneOffset later parses as a double; items follow the SortedList's key
			// order.
			SortedList timeZones = JalvoVan.Std.Foundation.Data.TimeZone.GetAllWorldTimeZones(); // get all time zones from static method (all of Microsoft time zones).
			foreach (string keyName in timeZones.Keys) 
			{
				listItem = new ListItem(keyName, timeZones[keyName].ToString());
				this.selectTimeZone.Items.Add(listItem);
			}
			// After load the list set selected item
			if (this.TimeZoneArea != string.Empty)
			{
				// FindByText returns null when no item has that text, IndexOf then gives -1, and a
				// SelectedIndex of -1 clears the selection.
				this.selectTimeZone.SelectedIndex = this.selectTimeZone.Items.IndexOf(
					this.selectTimeZone.Items.FindByText(this.TimeZoneArea));
			}
		}

		#endregion

		#region Overrides

		protected override object SaveViewState()
		{
			// Slot 0 holds the base WebControl state and slot 1 the area text; LoadViewState reads
			// them back in the same order.
			object[] state = new object[2];

			state[0] = base.SaveViewState();
			// Reading the property rather than the field falls back to the list's current
			// selection when no area is stored, so that text is what gets saved.
			state[1] = this.TimeZoneArea;

			return state;
		}
	

		protected override void LoadViewState(object state)
		{
			if (state != null) 
			{
				object[] values = (object[])state;

				if (values[0] != null)
					base.LoadViewState(values[0]);
				if (values[1] != null)
					this.TimeZoneArea = (string)values[1];			
			}
		}


		protected override void CreateChildControls()
		{
			this.Controls.Clear();

			Table table = new Table();
			table.Width = Width;
			this.Controls.Add(table);

			TableRow row = new TableRow();
			table.Rows.Add(row);

			TableCell timeZoneCell = new TableCell();
			timeZoneCell.Width = Unit.Percentage(100); // set time zone picker with to fill up all the table cell.
			row.Cells.Add(timeZoneCell);

			this.selectTimeZone = new DropDownList();
			this.selectTimeZone.Width = Unit.Percentage(100);
			this.selectTimeZone.AutoPostBack = false;
			this.selectTimeZone.ID = SelectTimeZoneId;
			// The list keeps no view state because it is refilled on every CreateChildControls
			// call and its selection is restored from the area text.
			this.selectTimeZone.EnableViewState = false;
			timeZoneCell.Controls.Add(this.selectTimeZone);

			LoadSelectTimeZoneControl();
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender (e);

			// Makes the page call LoadPostData on postback even though the posted field belongs to
			// the child list, not to this control.
			this.Page.RegisterRequiresPostBack(this); // register the control requires post back data
		}


		private void SetStyleToWebControl(WebControl webControl)
		{
			// Clearing the list's style first keeps earlier renders from piling up; it then takes
			// the picker's attributes and style.
			webControl.ControlStyle.Reset();
			webControl.CopyBaseAttributes(this);
			webControl.ControlStyle.CopyFrom(ControlStyle);

			webControl.ApplyStyle(ControlStyle);
		}


		protected override void Render(HtmlTextWriter output)
		{
			SetStyleToWebControl(this.selectTimeZone);
			base.Render (output);
		}



		protected override Style CreateControlStyle()
		{
			// Backing the style with the control's ViewState keeps style settings across
			// postbacks; the "Default" class is set only when ApplicationUtility reports a default
			// style.
			TableStyle style = new TableStyle(ViewState);
			if (ApplicationUtility.IsDefaultStyleDefined)
			{
				style.CssClass = "Default";
			}
			return style;
		}
	
		#endregion

		#region Public Properties

		public double TimeZoneOffset
		{
			get 
			{
				return Convert.ToDouble(this.selectTimeZone.SelectedValue);
			}
		}

		public string TimeZoneArea 
		{
			get 
			{
				// An empty stored text counts as unset, so the getter takes the list's selected
				// text and keeps it in the field.
				if (this.timeZoneArea == string.Empty)
				{
					this.timeZoneArea = this.selectTimeZone.SelectedItem.Text;
				}
				return this.timeZoneArea;
			}
			set 
			{
				this.timeZoneArea = value;
			}
		}

		#endregion
	}
}
