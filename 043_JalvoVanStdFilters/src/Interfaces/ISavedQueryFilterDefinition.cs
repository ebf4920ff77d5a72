/*
 * A saved-query filter, with a public-filter flag, a selected id and the available items.
 */
namespace JalvoVan.Std.Filters.Interfaces
{
	public interface ISavedQueryFilterDefinition: IFilterDefinition
	{
		bool ShowPublicFilters { get; set; }
		int SelectedFilterId { get; set; }
		ISavedQueryFilterItem[] GetFilters();
	}
}
