/*
 * Builds link query definitions that already carry an empty set of custom filters. The store's new
 * query definition is wrapped first, its raw form is then reached back through the wrapper, and
 * the custom filter service, looked up by name on the store's session, supplies the filter
 * collection.
 */
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanQueryDefinitionFactory : IJalvoVanQueryDefinitionFactory
    {
        private ISmObjectStore smObjectStore;

        public JalvoVanQueryDefinitionFactory(ISmObjectStore smObjectStore)
        {
            this.smObjectStore = smObjectStore;
        }

        public IQueryDefinition NewQueryDefinition()
        {

            JalvoVanQueryDefinition q = new JalvoVanLinksQueryDefinition(smObjectStore.NewQueryDefinition());
             ISmRawQueryDefinition smQueryDef =(ISmRawQueryDefinition) q.SmQueryDefinition;

            //attaching custom filters needs to be done transparent
             ISmRawFilterService smartFilterService = (ISmRawFilterService)((ISmSession)smObjectStore.Session).GetService("SmartCustomFilter.SmRawFilterService");

            // The filters are attached before returning, so every caller receives a query with a
            // custom filter collection already in place.
            smQueryDef.CustomFilters = smartFilterService.NewCustomFilters();

            return q;

        }
    }
}
