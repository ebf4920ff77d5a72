/*
 * Contract for copying one kind of filter definition's settings into a query condition.
 */
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Data.Interfaces;
namespace JalvoVan.Std.Bom
{
    public interface IConversionStrategy
    {
        void UpdateQueryCondition(IFilterDefinition filterDefinition, IQueryCondition queryCondition);
    }
}
