/*
 * Holds the page, an optional control list and the parent client-side support shared by
 * client-side function helpers. Beyond storing these fields it adds no functions of its own.
 */
using System.Windows.Forms;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.ClientSide
{
	/// <summary>
	/// Summary description for Functions.
	/// </summary>
	public class Functions:IFunctions
	{
		protected System.Web.UI.Page page;
		private ArrayList controls;
		private ClientSideSupport parentClientSideSupport;

		/// <summary>
		/// This parameterless constructor leaves every field null, for derived types to fill in.
		/// </summary>
		protected Functions()
		{
		}

		/// <summary>
		/// Leaves controls null; the three-argument constructor is needed when a control list is
		/// required.
		/// </summary>
		public Functions(System.Web.UI.Page page,ClientSideSupport parentClientSideSupport)
		{
			// page
			Page = page;		

			// parent
			this.parentClientSideSupport = parentClientSideSupport;
		}

		public Functions(System.Web.UI.Page page,ArrayList controls,ClientSideSupport parentClientSideSupport)
		{
			// page
			Page = page;

			// controls
			this.controls = controls;		

			// parent
			this.parentClientSideSupport = parentClientSideSupport;
		}

		#region Handle Protected members

		protected System.Web.UI.Page Page
		{
			get
			{
				return page;
			}
			set
			{
				page = value;
			}
		}

		#endregion
	}
}
