/*
 * Gives the drawing list report its own data source type, with every option inherited unchanged
 * from PartListDataSource.
 */
using JalvoVanAPI = JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Reports
{
    public class DrawingListDataSource : PartListDataSource
    {
        public DrawingListDataSource(JalvoVanAPI.ISmSession smSession, JalvoVanAPI.ISmObject smObject)
            : base(smSession, smObject)
        {            
        }
    }

}
