/*
 * Bundles a token, search criteria, requested result attributes, a callback delegate and a
 * SynchronizationContext into one object, so a single parameter can carry them.
 */
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class GetPartFromCatalogThreadProcParam
    {
        public string token;
        public System.Collections.IDictionary searchCriteria;
        public string[] resultAttributes;
        public GetPartFromCatalogCallbackDelegate callbackProc;
        public System.Threading.SynchronizationContext context;
    }
}
