/*
 * Contract for choosing the System.Type of query condition that matches a filter definition.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public interface IConditionTypeFactory
    {
        System.Type GetConditionType(IFilterDefinition filterDefinition);
    }
}
