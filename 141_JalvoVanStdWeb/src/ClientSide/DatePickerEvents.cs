/*
 * Registers client-side event scripts for a date picker. Enter, exit and change scripts go through
 * the base Events handling and, when the picker is not read-only, are also forwarded to the
 * client-side events of its select-date dialog. Click scripts go only to that dialog, and only
 * when the picker is editable.
 */
using System.Windows.Forms;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.ClientSide
{
	/// <summary>
	/// Summary description for DatePickerEvents.
	/// </summary>
	public class DatePickerEvents : Events
	{
		protected JalvoVan.Std.Web.UI.WebControls.DatePicker datePicker; 

		public DatePickerEvents(System.Web.UI.Page page,JalvoVan.Std.Web.UI.WebControls.DatePicker datePicker,ArrayList controls,ClientSideSupport parentClientSideSupport):base(page,parentClientSideSupport)
		{
			this.controls = controls;	
			this.datePicker = datePicker;
		}

		public override void AddToOnClickEvent(string scriptName)
		{
			if (!datePicker.ReadOnly)
			{
				// click over the select date dialog , associate DateTimePicker with it to refresh valus 
				datePicker.SelectDateDialog.ClientSideSupport.Events.AddToOnClickEvent(scriptName);
			}
		}

		public override void AddToOnEnterEvent(string scriptName)
		{
			// Base registration runs whether or not the picker is read-only; only the forwarding
			// to the dialog depends on ReadOnly.
			base.AddToOnEnterEvent(scriptName);

			if (!datePicker.ReadOnly)
			{
				datePicker.SelectDateDialog.ClientSideSupport.Events.AddToOnEnterEvent(scriptName);
			}
		}

		public override void AddToOnExitEvent(string scriptName)
		{
			base.AddToOnExitEvent(scriptName);

			if (!datePicker.ReadOnly)
			{
				datePicker.SelectDateDialog.ClientSideSupport.Events.AddToOnExitEvent(scriptName);
			}
		}

		public override void AddToOnChangeEvent(string scriptName)
		{
			base.AddToOnChangeEvent(scriptName);

			if (!datePicker.ReadOnly)
			{
				datePicker.SelectDateDialog.ClientSideSupport.Events.AddToOnChangeEvent(scriptName);
			}
		}

	}
}
