/*
 * Routes client-side event scripts for a date range picker the same way the date picker does.
 * Enter, exit and change scripts are registered through the base Events class and, when the picker
 * is editable, also forwarded to the events of its select-date-range dialog. Click scripts are
 * forwarded only to the dialog, and only when the picker is editable.
 */
using System.Windows.Forms;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls;

namespace JalvoVan.Std.Web.ClientSide
{
	/// <summary>
	/// Summary description for DateRangePickerEvents.
	/// </summary>
	public class DateRangePickerEvents : Events
	{
		protected JalvoVan.Std.Web.UI.WebControls.DateRangePicker dateRangePicker; 

		/// <summary>
		/// The parent must be a DateRangePickerClientSideSupport, a narrower type than the
		/// ClientSideSupport the base constructor accepts.
		/// </summary>
		public DateRangePickerEvents(
			System.Web.UI.Page page,
			DateRangePicker dateRangePicker,
			ArrayList controls,
			DateRangePickerClientSideSupport parentClientSideSupport):
			base(page,parentClientSideSupport)
		{
			this.controls = controls;	
			this.dateRangePicker = dateRangePicker;
		}

		public override void AddToOnClickEvent(string scriptName)
		{
			// The base click registration is never called here, so a read-only range picker drops
			// click scripts entirely.
			if (!dateRangePicker.ReadOnly)
			{
				// click over the select date dialog , associate DateRangePicker 
				//with it to refresh valus 
				dateRangePicker.SelectDateRangeDialog.ClientSideSupport.Events.AddToOnClickEvent(scriptName);
			}
		}

		public override void AddToOnEnterEvent(string scriptName)
		{
			base.AddToOnEnterEvent(scriptName);

			if (!dateRangePicker.ReadOnly)
			{
				dateRangePicker.SelectDateRangeDialog.ClientSideSupport.Events.AddToOnEnterEvent(scriptName);
			}
		}

		public override void AddToOnExitEvent(string scriptName)
		{
			base.AddToOnExitEvent(scriptName);

			if (!dateRangePicker.ReadOnly)
			{
				dateRangePicker.SelectDateRangeDialog.ClientSideSupport.Events.AddToOnExitEvent(scriptName);
			}
		}

		public override void AddToOnChangeEvent(string scriptName)
		{
			base.AddToOnChangeEvent(scriptName);

			if (!dateRangePicker.ReadOnly)
			{
				dateRangePicker.SelectDateRangeDialog.ClientSideSupport.Events.AddToOnChangeEvent(scriptName);
			}
		}

	}


}
