/*
 * Declares queries for the shown, hidden and user-accessible columns, plus the active filter and
 * hiding.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IColumnsCustomizationLogic
	{
		bool IsColumnAccessibleToUser(object treeListColumn);
		IFilterItem GetActiveFilter();

		void Hide();
		object[] GetShownColumns();
		object[] GetHiddenColumns();

	}
}
