/*
 * Connects a filter panel view to a filter controller. The panel's change request opens filter
 * editing, its apply request toggles whether the filter is active, and every controller filter
 * change updates the apply control. Refresh, called through IRefreshable, pushes the current
 * filter's definitions into the selector. All event wiring happens in the constructor, so the
 * three collaborators must be non-null when it runs.
 */
using System.Collections;
using JalvoVan.Std.Bom.Editor.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	public class FilterPanelUILogic : IFilterPanelUILogic, IRefreshable
	{
		private readonly IFilterSelector filterSelector;
		private readonly IFilterPanelUI filterPanelUI;
		private readonly IFilterController filterController;

		public FilterPanelUILogic(IFilterController filterController, IFilterSelector filterSelector, IFilterPanelUI filterPanelUI)
		{
			this.filterController = filterController;
			this.filterController.OnFilterChanged += filterController_OnFilterChanged;
            
            this.filterSelector = filterSelector;
            this.filterPanelUI = filterPanelUI;

            this.filterPanelUI.OnApplyFilterRequest += filterPanelUI_OnApplyFilterRequest;
            this.filterPanelUI.OnChangeFilterRequest += filterPanelUI_OnChangeFilterRequest;
        }

        private void filterController_OnFilterChanged()
        {
            // The first argument is true only when the current filter is not empty, and the second
            // passes whether the filter is currently active.
            filterPanelUI.ActivateApply(!filterController.CurrentFilter.IsEmpty(), filterController.Active);
        }

        private void filterPanelUI_OnChangeFilterRequest()
        {
            this.filterController.EditFilter();
        }

        private void filterPanelUI_OnApplyFilterRequest()
        {
            this.filterController.Active = !this.filterController.Active;
        }

		public void Refresh()
		{
			ArrayList filterDefinitions = new ArrayList();

			foreach (IFilterDefinition filterDefinition in filterController.CurrentFilter.Definitions)
			{
				filterDefinitions.Add(filterDefinition);
			}

			filterSelector.SetFilters( (IFilterDefinition[]) filterDefinitions.ToArray(typeof(IFilterDefinition)) );
		}
	}
}
