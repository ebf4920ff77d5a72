/*
 * Exposes a mapping and an array of filter definitions together, both read-only.
 */
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Filters.Interfaces;


namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IConditions  
    {
        IMapping Mapping { get;}


        IFilterDefinition[] FilterDefinitions { get;}
    }

}
