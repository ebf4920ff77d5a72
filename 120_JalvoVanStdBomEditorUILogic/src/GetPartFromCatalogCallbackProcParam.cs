/*
 * Holds a token string together with the catalog items returned for it, as one object.
 */
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class GetPartFromCatalogCallbackProcParam
    {
        public string token;
        public IPartCatalogItem[] resultCatalogItems;
    }
}
