/*
 * Lazily builds one cache allocator that every instance of this factory shares, since both the
 * allocator and its lock are static. The allocator combines a protocol services manager, loaded
 * through an assembly binder from the common configuration's protocol services, with a file-backed
 * cache source named "SequenceServer.xml" whose hash key is read and saved through configuration
 * services.
 */
namespace JalvoVan.Std.Sequence.Service
{
    using JalvoVan.Std.Sequence.Service.Common;
    using JalvoVan.Std.Sequence.Service.Common.Cache;
    using JalvoVan.Std.Sequence.Service.Common.Configuration;
    using JalvoVan.Std.Sequence.Service.Common.Interfaces;
    using JalvoVan.Std.Sequence.Service.Interfaces;

    /// <summary>
    /// The server cache allocator factory.
    /// </summary>
    public class ServerCacheAllocatorFactory : IServerCacheAllocatorFactory
    {
        /// <summary>
        /// The m_cache allocator.
        /// </summary>
        private static ICacheAllocator m_cacheAllocator;

        /// <summary>
        /// The m_allocator create lock.
        /// </summary>
        private static readonly object m_allocatorCreateLock = new object();

        /// <summary>
        /// Gets the server cache allocator.
        /// </summary>
        public ICacheAllocator GetServerCacheAllocator()
        {
            // This first check skips the lock on every call after the allocator exists.
            if (m_cacheAllocator == null)
            {
                lock (m_allocatorCreateLock)
                {
                    // The second check, made under the lock, stops two threads that both saw null
                    // from each building an allocator.
                    if (m_cacheAllocator == null)
                    {
                        AssemblyBinder assemblyBinder = new AssemblyBinder();
                        IConfigurationServices configurationServices = new ConfigurationServices();
                        ICommonConfiguration commonData = new CommonConfiguration(configurationServices);
                        IProtocolServicesManager protocolServicesManager = new ProtocolServicesManager(
                            assemblyBinder, commonData.Configuration.ProtocolsServices);

                        FileCacheSourceServices fileCacheSourceServices = new FileCacheSourceServices(
                            "SequenceServer.xml", 
                            configurationServices.GetServerCacheHashKey, 
                            configurationServices.SaveServerCacheHashKey);

                        ICacheSource fileCacheDataSource = new FileCacheSource(fileCacheSourceServices);

                        // The static field is set only after all its parts are built, so a failure
                        // above leaves it null and the next call retries.
                        m_cacheAllocator = new CacheAllocator(protocolServicesManager, fileCacheDataSource);
                    }
                }
            }

            return m_cacheAllocator;
        }
    }
}
