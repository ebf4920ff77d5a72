/*
 * Product view selector UI. Product views arrive as name strings plus the current one, and changes
 * come back through onProductViewChanged.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IProductViewSelectorUI.
	/// </summary>
	public interface IProductViewSelectorUI
	{
		#region Methods
		void SetProductViewList(string[] productViews);
		void SetCurrentProductView(string currentProductView);
		#endregion Methods

		#region Events
		event ProductViewChangedEventHandler onProductViewChanged;
		#endregion Events		
	}
}
