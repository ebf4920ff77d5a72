using System.Collections.Specialized;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
    /// <summary>
    /// The interface for catalog for parts
    /// </summary>
    public interface IPartCatalogItem
    {
        INode Node { get;}
        /// <summary>
        /// Attribute values as requested by resultAttributes.
        /// </summary>
        NameValueCollection Attributes { get;}
    }
}
