/*
 * A designer that inherits all its behavior from GenericSpecializedTemplateDesigner and adds only
 * a public parameterless constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls;


namespace JalvoVan.Std.Web.UI.WebControls.Design
{
	public class GenericSpecializedInternalTemplateDesigner : GenericSpecializedTemplateDesigner {

		public GenericSpecializedInternalTemplateDesigner()	:base(){

		}
	}
}
