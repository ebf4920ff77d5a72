/*
 * Supplies the menu context object for a dialog and a menu item ID.
 */
using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog.catjdghtml
{
	[JavaInterface]
	public interface CATIWidgetMenuSupport
	{
		object getMenuContext(CATDialog iDialog, string iItemID);
	}
}
