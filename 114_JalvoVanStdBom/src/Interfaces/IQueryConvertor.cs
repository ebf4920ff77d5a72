/*
 * Declares adding conditions from several filter definitions to a query definition, and building a
 * single condition from one filter definition.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces 
{
	public interface IQueryConvertor
	{
		void AddFilterConditions( IQueryDefinition queryDefinition, IFilterDefinition[] filterDefinitions );
		IQueryCondition GetConditionFromDefinition( IQueryDefinition queryDefinition, IFilterDefinition filterDefinition );
	}
}
