/*
 * Binds client-side property support to a modal dialog: the constructor passes the page and parent
 * support to the base Properties class, then stores the controls list in the inherited field and
 * keeps the dialog.
 */
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JalvoVan.Std.SessionManagement;

using JalvoVan.Std.Security;
using JalvoVan.Std.Web.UI.WebControls;
using JalvoVan.Std.Foundation;

namespace JalvoVan.Std.Web.ClientSide
{
	public class ModalDialogProperties: Properties
	{
		#region Properties
		protected ModalDialog modalDialog;
		#endregion

		#region Constructor
		public ModalDialogProperties(Page page,  ModalDialog modalDialog, ArrayList controls, 
				ClientSideSupport parentClientSideSupport): 
				base(page, parentClientSideSupport)
		{
			this.controls	  = controls;
			this.modalDialog  = modalDialog;
		}
		#endregion

	}
}
