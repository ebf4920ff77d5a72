/*
 * Builds menu item collections either from one data string or from selected objects, product name,
 * menu contexts, menu bar names and a view name.
 */
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.Data.Controls
{
    interface IMenuProvider
    {
        IMenuItemCollection GetMenus(string dataXml);
        IMenuItemCollection GetMenus(ISmMultiObjects selectedObjects, string productName, IList<string> smMenuContexts, IList<string> menuBarNamesList, string viewName);
    }
}
