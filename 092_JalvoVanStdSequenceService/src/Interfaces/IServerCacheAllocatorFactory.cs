namespace JalvoVan.Std.Sequence.Service.Interfaces
{
    using JalvoVan.Std.Sequence.Service.Common.Interfaces;

    /// <summary>
    /// The ServerCacheAllocatorFactory interface.
    /// </summary>
    public interface IServerCacheAllocatorFactory
    {
        /// <summary>
        /// Gets the server cache allocator.
        /// </summary>
        ICacheAllocator GetServerCacheAllocator();
    }
}
