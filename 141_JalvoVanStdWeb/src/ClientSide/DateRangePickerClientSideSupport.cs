/*
 * Supplies client-side support for a date range picker. At construction it adds the picker's range
 * edit control to the shared Controls list. On first access it creates one properties object and
 * one events object, each built from the page, the picker, that same list and this support object.
 * Generic scripts are reported as not allowed for this control.
 */
using JalvoVan.Std.Web.UI.WebControls;

namespace JalvoVan.Std.Web.ClientSide
{
	/// <summary>
	/// Summary description for DateRangePickerClientSideSupport.
	/// </summary>
	public class DateRangePickerClientSideSupport : ClientSideSupport
	{
		//Members------------------------------------------
		private DateRangePicker dateRangePicker;

		private DateRangePickerProperties datePickerProperties;

		private DateRangePickerEvents dateRnagePickerEvents;

		
		//Constructors-------------------------------------

		public DateRangePickerClientSideSupport(System.Web.UI.Page page,
			DateRangePicker dateRangePicker):base(page,dateRangePicker)
		{
			this.dateRangePicker = dateRangePicker;
			this.Controls.Add( dateRangePicker.DateRangeEditControl );		
		}

		//Overrides----------------------------------------

		public override IProperties Properties
		{
			get
			{
				// Create new if not exist
				if (datePickerProperties == null )
				{
					// Built on the first read and cached, so later reads return the same instance,
					// which works over the shared Controls list.
					datePickerProperties = new 
						DateRangePickerProperties(page,dateRangePicker,Controls,this);
				}
				return datePickerProperties;
			}
		}

		public override IEvents Events
		{
			get
			{
				// Create new if not exist
				if (dateRnagePickerEvents == null )
				{
					dateRnagePickerEvents = new 
						DateRangePickerEvents(page,dateRangePicker,Controls,this);
				}
				return dateRnagePickerEvents;
			}
		}

		public override bool IsGenericScriptsAllowed
		{
			get
			{
				return false;
			}
		}

	}
}
