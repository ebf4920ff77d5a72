/*
 * Declares the column customization view. The logic pushes filter items, the active filter and the
 * columns into it, and reads back the shown column names. Its events report creation, a filter
 * change being made or completed, and requests to mask a column.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public delegate void CustomizationCreated();
	
	public interface IColumnsCustomizationUI
	{
		void SetFiltering(IFilterItem[] items);
		void SetActiveFilter(IFilterItem filterItem);

		void SetColumns(object[] treeListColumns);
		string[] GetShownColumns();

		void Close();
		event CustomizationCreated OnCustomizationCreated;		
		event FilterChanged OnFilteringItemChanged;
        event FilterChange FilteringItemChanging;
		event MaskColumnRequestEventHandler OnMaskColumnRequest;

	}
}
