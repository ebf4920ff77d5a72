/*
 * Client-side event support for a RelativeTime control: the base Events class gets the page and
 * parent support, the inherited controls field gets the given list, and the control is kept in a
 * protected field, with no event logic added here.
 */
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using JalvoVan.Std.SessionManagement;

using JalvoVan.Std.Security;
using JalvoVan.Std.Web.UI.WebControls;
using JalvoVan.Std.Foundation;

namespace JalvoVan.Std.Web.ClientSide
{
	public class RelativeTimeEvents: Events
	{
		#region Properties
		protected RelativeTime		relativeTime;
		#endregion

		#region Constructor
		public RelativeTimeEvents(Page page,  RelativeTime relativeTime, ArrayList controls,
			ClientSideSupport parentClientSideSupport): 
				base(page, parentClientSideSupport)
		{
			this.controls	  = controls;
			this.relativeTime = relativeTime;
		}
		#endregion

	}
}
