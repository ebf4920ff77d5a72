using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IProductViewSelectorLogic.
	/// </summary>
	public interface IProductViewSelectorLogic
	{
		#region Methods
		/// <summary>
		/// Sets the product view to show.
		/// </summary>
		void SetCurrentProductView(IProductView productView);
		#endregion Methods
	}
}
