using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>The base of the suite's web controls.</summary>
	public class BaseWebControl : WebControl
	{
	}
}
