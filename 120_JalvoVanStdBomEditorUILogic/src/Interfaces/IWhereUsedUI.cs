/*
 * Adds HideProductViewPanel to the members inherited from the product-view selector and links-view
 * contracts.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public interface IWhereUsedUI : IProductViewSelectorUI, ILinksViewUI
    {
        void HideProductViewPanel();
    }
}
