/*
 * Contract for building a query definition from a source node type, a link mapping and an array of
 * filter definitions.
 */
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IQueryDefinitionRetriever
    {
        IQueryDefinition GetQueryDefinition(INodeType sourceNodeType, INodeMapping linkMapping, IFilterDefinition[] filterDefinitions);
    }
}
