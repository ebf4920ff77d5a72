using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls.ContextIndicator
{
	/// <summary>
	/// Summary description for CellTemplateContainer.
	/// </summary>
	public class CellTemplateContainer : TableCell, INamingContainer
	{
		public CellTemplateContainer()
		{
		}
	}
}
