/*
 * Interface for a validator that is given a filter through SetFilter and checked by Validate.
 */
using JalvoVan.Std.Filters.Interfaces;


namespace JalvoVan.Std.Bom.UI.Interfaces
{
	public interface IFilterValidator
	{
		void SetFilter(IFilterDefinition filterDefinition);
		bool Validate();
	}
}
