namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    /// <summary>
    /// This is a callback interface for extensions of NodeStorage,
    /// enabling to implement multi user level cache memory handling.
    /// It enables to limit the cache size by clearing old stuff,
    /// and to cache order's document leading objects for two users:
    /// destination and source (committing or working in primary parent)
    /// by defining a dictionary with two keys and two levels of evaluation:
    /// the more general cache object and the user specific one.
    /// </summary>
    /// 
    /// <example>
    /// IMultiUserLimitedCacheStorage cache = storage.NodesStorage as IMultiUserLimitedCacheStorage;
    /// if (cache != null) cache.Add(node, destination);
    /// </example>
    /// 
    /// <remarks>
    /// Currently, this feature is available in this storage type only to use in the copy operation.
    /// Using other defined storages will will possibly work like regular cache storages.
    /// </remarks>
    public interface IMultiUserLimitedCacheStorage
    {
        /// <summary>
        /// Registers the value under its key at the general level and the user-specific level.
        /// </summary>
        void Add(object key, object value);

        /// <summary>
        /// Read-only by design; entries enter only through Add, so the two levels stay in step.
        /// </summary>
        object this[object key] { get;}

        /// <summary>
        /// Check this before reading the indexer, because older entries may already have been
        /// cleared to limit the cache size.
        /// </summary>
        bool ContainsKey(object key);
    }
}
