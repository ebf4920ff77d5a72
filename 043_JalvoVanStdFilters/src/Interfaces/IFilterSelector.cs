/*
 * Sets filter definitions by category, and gets or replaces them as an array.
 */
namespace JalvoVan.Std.Filters.Interfaces
{
	public interface IFilterSelector
	{
		void SetDateFilters(IFilterDefinition filterDefinition);
		void SetRevisionFilters(IFilterDefinition filterDefinition);
		void SetUnitFilters(IFilterDefinition filterDefinition);
		IFilterDefinition[] GetFilters();
		void SetFilters(IFilterDefinition[] newFilterDefinitions);
	}
}
