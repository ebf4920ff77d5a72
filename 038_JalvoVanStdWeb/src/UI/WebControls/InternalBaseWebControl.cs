using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls
{
	/// <summary>
	/// Summary description for InternalBaseWebControl.
	/// </summary>
	public class InternalBaseWebControl : BaseWebControl
	{
		/// <summary>
		/// Adds no members; everything comes from BaseWebControl.
		/// </summary>
		public InternalBaseWebControl()
		{
		}
	}
}
