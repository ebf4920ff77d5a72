/*
 * Contract for anything that builds an IJalvoVanQueryDefinition on demand.
 */
using JalvoVan.Std.Data.JalvoVan.Interfaces;

namespace JalvoVan.Std.BelleRio.Queries.Interfaces
{
    public interface IQueryDefinitionCreator
    {
        IJalvoVanQueryDefinition CreateQueryDefinition();
    }
}
