using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
    /// <summary>
    /// The interface for catalog for parts
    /// </summary>
    public interface IPartCatalog
    {
        /// <summary>
        /// searchCriteria maps attribute names to masks; only the resultAttributes are filled in.
        /// </summary>
        IPartCatalogItem[] GetPartsByMask(INodeType parentNodeType, INodeType nodeType, System.Collections.IDictionary searchCriteria, string[] resultAttributes);
    }
}
