/*
 * Declares a receiver that is handed the selected IProductView.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces 
{
	public interface IProductViewSelectorClient
	{
		void SelectProductView(IProductView productView );
	}
}
