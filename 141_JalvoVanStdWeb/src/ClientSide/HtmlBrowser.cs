/*
 * Provides client-side property and event helpers for an HTML browser control. Both reading
 * visibility and setting visibility are computed over a one-item list holding the browser's
 * HtmlBrowserTable, no matter what control list was given at construction. The events class stores
 * its inputs and adds no behaviour.
 */
using System.Windows.Forms;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls.CustomControls;

namespace JalvoVan.Std.Web.ClientSide
{
	#region HtmlBrowser classes
	/// <summary>
	/// Summary description for HtmlBrowserProperties.
	/// </summary>
	public class HtmlBrowserProperties : Properties
	{
		protected JalvoVan.Std.Web.UI.WebControls.HTMLBrowser htmlBrowser; 

		public HtmlBrowserProperties(System.Web.UI.Page page,JalvoVan.Std.Web.UI.WebControls.HTMLBrowser htmlBrowser,ArrayList controls,ClientSideSupport parentClientSideSupport):base(page,parentClientSideSupport)
		{
			this.controls = controls;	
			this.htmlBrowser = htmlBrowser;
		}

		public override string GetIsVisibleFunctionName()
		{
			// A new list is built on each call, so the stored controls never take part in the
			// visibility scripts.
			ArrayList getVisibilityControlList= new ArrayList();
			getVisibilityControlList.Add(htmlBrowser.HtmlBrowserTable);
			
			return base.GetIsVisibleFunctionName(getVisibilityControlList);
		}

		/// <summary>
		/// isVisible is a string and is passed through unchanged to the base setter along with the
		/// table list.
		/// </summary>
		public override string GetVisibilitySetterFunctionName(string isVisible)
		{			
			ArrayList getVisibilityControlList= new ArrayList();
			getVisibilityControlList.Add(htmlBrowser.HtmlBrowserTable);
			
			return base.GetVisibilitySetterFunctionName(getVisibilityControlList,isVisible);
		}
	}

	/// <summary>
	/// Summary description for HtmlBrowserEvents.
	/// </summary>
	public class HtmlBrowserEvents : Events
	{
		protected JalvoVan.Std.Web.UI.WebControls.HTMLBrowser htmlBrowser; 

		public HtmlBrowserEvents(System.Web.UI.Page page,JalvoVan.Std.Web.UI.WebControls.HTMLBrowser htmlBrowser,ArrayList controls,ClientSideSupport parentClientSideSupport):base(page,parentClientSideSupport)
		{
			this.controls = controls;	
			this.htmlBrowser = htmlBrowser;
		}
	}	
	#endregion HtmlBrowser classes
}
