/*
 * Declares a single step that copies settings from a filter definition into a query condition.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IConversionStrategy
	{
		void UpdateQueryCondition( IFilterDefinition filterDefinition, IQueryCondition queryCondition );
	}
}
