/*
 * Ties a link to a product view by writing the view ID into the link's TDM_PROD_VIEW_CNTXT
 * attribute, replacing any earlier value.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.SystemConfiguration;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanProductViewType : IProductViewType
    {
        public void Connect(ILink link, int id)
        {
          
            link.Attributes["TDM_PROD_VIEW_CNTXT"] = id;

        }
    }
}
