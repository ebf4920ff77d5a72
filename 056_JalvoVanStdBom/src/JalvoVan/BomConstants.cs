/*
 * Holds a single shared integer option constant for the BOM code.
 */
namespace JalvoVan.Std.Bom.JalvoVan
{
    public class BomConstants
    {
        public const int OptSmartBomEnterprise = 21;
    }
}
