/*
 * Shows the UrlEdit component itself as its own design-time control, falling back to literal text
 * holding the exception message if that throws. Rendering adds nothing.
 */
using System;
using System.Web.UI;
using System.Web.UI.Design;

namespace JalvoVan.Std.Web.UI.WebControls.Design
{
	internal class UrlEditDesigner: GenericDesigner
	{
		private UrlEdit UrlEditControl
		{
			get {
				return (UrlEdit)Component;
			}
		}

		protected override Control CreateChildControls()
		{
			try
			{
				return UrlEditControl;
			}
			catch (Exception ex)
			{
				if (ex.InnerException !=null)
				{
					return new LiteralControl(ex.Message + "  Inner  "+  ex.InnerException.Message );
				}else
				{
					return new LiteralControl(ex.Message + "END");
				}
			}
		}

		protected override void OnRender()
		{
		}
	}

}
