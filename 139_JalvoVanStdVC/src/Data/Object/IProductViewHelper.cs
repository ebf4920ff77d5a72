/*
 * Answers product-view questions: whether a view id is a product view, how view ids and object ids
 * map to each other, the view class id and the view names. It also tells whether objects, classes
 * or link classes are product- or part-managed.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
namespace JalvoVan.Std.VC.Data.Object
{
    internal interface IProductViewHelper
    {
        bool IsProductView(string viewId);
        string GetProductViewId(int productViewObjectId);
        int GetProductViewObjectId(string productViewId);
        short ProductViewClassId { get; }
        string[] GetProductViewsNames();
        bool IsProductOrPartManaged(ISmObject smObject);
        bool IsPartManaged(ISmClass smClass);
        bool IsProductManaged(ISmClass smClass);
        bool LinkHasProductViewBehavior(ISmClass linkClass);
    }
}
