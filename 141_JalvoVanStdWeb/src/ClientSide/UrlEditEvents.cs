/*
 * Client-side event support for a UrlEdit control: the base Events class receives the page and
 * parent support, the inherited controls field takes the list, and the control is stored, with no
 * handlers added.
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
	public class UrlEditEvents: Events
	{
		#region Properties
		protected UrlEdit			urlEdit;
		#endregion

		#region Constructor
		public UrlEditEvents(Page page,  UrlEdit urlEdit, ArrayList controls,
			ClientSideSupport parentClientSideSupport): 
				base(page, parentClientSideSupport)
		{
			this.controls	  = controls;
			this.urlEdit = urlEdit;
		}
		#endregion
	}
}
