namespace JalvoVan.Std.BelleRio.MetaInfo
{
    using Data.Interfaces;
    
    /// <summary>
    /// Provides attribute filtering for serializing node types
    /// </summary>
    public interface IAttributeFilterProvider
    {
        /// <summary>
        /// Is attribute should be serialized
        /// </summary>
        /// <param name="attribute">Attribute to check</param>
        /// <returns>True if it should be serialized. False, otherwise.</returns>
        bool IsMatch(IAttributeDefinition attribute);
        
        /// <summary>
        /// Should exclude service attributes
        /// </summary>
        bool ExcludeServiceAttributes { get; set; }

        /// <summary>
        /// Gets a hash code of the filter
        /// </summary>
        /// <returns>Hash code of the filter</returns>
        int GetHashCode();
    }
}
