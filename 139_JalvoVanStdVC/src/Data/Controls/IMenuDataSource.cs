/*
 * Describes a menu source with names, contexts and custom menus; product, translation namespace
 * and selection are settable, and GetData returns menu items.
 */
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;


namespace JalvoVan.Std.VC.Data.Controls
{
	public interface IMenuDataSource
	{
		IList<string> MenuNames { get; }
		IList<string> Contexts { get; }
		IMenuItemCollection CustomMenus { get; }

		string ProductName { get; set; }
		string TranslationNamespaceUri { get; set; }
		ISmMultiObjects SelectedObjects { get; set; }

		IMenuItemCollection GetData();
	}
}
