/*
 * Holds a product's integer ID, fixed at construction and exposed read-only through the product
 * interface.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanProduct :IProduct
    {
        private readonly int id;

        public JalvoVanProduct(int id)
        {
            this.id = id;
        }

        public int ID
        {
            get { return id; }
        }
    }
}
