namespace JalvoVan.Std.BelleRio.MetaInfo
{
    using Serializable;

    /// <summary>
    /// Provides authorization filtering for serializing the meta information
    /// </summary>
    public interface IAuthorizationFilterProvider
    {
        /// <summary>
        /// Returns a value indicating whether the serializable node type is autorized
        /// </summary>
        /// <param name="serializableNodeType">Serialized node type</param>
        /// <returns>True, if the node type is authorized. False, otherwise.</returns>
        bool IsMatch(ISerializableNodeType serializableNodeType);
        
        /// <summary>
        /// Gets or sets a value indicating whether to exclude non-authorized node types
        /// </summary>
        bool ExcludeNonAuthorizedNodeTypes { get; set; }

        /// <summary>
        /// Gets a hash code of the filter
        /// </summary>
        /// <returns>Hash code of the filter</returns>
        int GetHashCode();
    }
}
