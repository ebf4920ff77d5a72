/*
 * Supplies the request parameter names that carry the selected object's class and object ids to
 * the view-component pages.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Applications.CATIALightIntegration.Constants;
using JalvoVan.Std.Web.UI;
using JalvoVan.Std.Applications.WebEditor;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data;

namespace JalvoVan.Std.Applications.CATIALightIntegration.Views.ViewComponent
{
	public class Parameter
	{
		/// <summary>
		/// Matches the CL_ prefix plus "CID" and "OID" used in the shared parameter constants.
		/// </summary>
		public const string ClassId = "CL_CID";
		public const string ObjectId = "CL_OID";
	}
}
