/*
 * Joins the base ISmartBox contract with IWebControl and IGridStyle, and adds two settable string
 * properties.
 */
using JalvoVan.Std.VC.UI.Controls;

namespace JalvoVan.Std.VC.Web.UI.WebControls
{
	public interface ISmartBox : IWebControl, Std.VC.UI.Controls.ISmartBox, IGridStyle
	{
		string ClientOnRowSelectionChanged { get; set; }
		string ClientOnRowClick { get; set; }
	}
}
