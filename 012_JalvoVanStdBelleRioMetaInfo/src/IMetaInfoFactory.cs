namespace JalvoVan.Std.BelleRio.MetaInfo
{
    /// <summary>
    /// Factory for creating meta information
    /// </summary>
    public interface IMetaInfoFactory
    {
        /// <summary>
        /// Creates new instance of <see cref="IMetaInfo"/>
        /// </summary>
        /// <param name="filter">filter to use for meta information</param>
        /// <returns>New instance of <see cref="IMetaInfo"/></returns>
        IMetaInfo CreateMetaInfo(IFilter filter);
        
        /// <summary>
        /// Returns states list for given node types
        /// </summary>
        /// <param name="filter">meta data used filter</param>
        /// <param name="names">node types names</param>
        /// <returns>A list with the node types' states</returns>
        Serializable.SerializableStates[] GetNodeTypesStates(IFilter filter, string[] names);
    }
}
