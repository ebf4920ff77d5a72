/*
 * Serves allocate and deallocate requests by sending each one to the sequence provider named in
 * it. An allocation first tops up the cache kept for that provider and request parameters, calling
 * the provider until the cache holds the provider's configured client cache size, and then takes
 * the returned value from that cache. The parameterless constructor builds the configuration, the
 * providers manager and the factory itself, while the other constructor takes them from the
 * caller. Deallocation goes straight to the provider and never touches the cache allocator.
 */
namespace JalvoVan.Std.Sequence.Service
{
    using System;
    using System.Collections.Generic;

    using JalvoVan.Std.Foundation.Logger;
    using JalvoVan.Std.Sequence.Service.Common;
    using JalvoVan.Std.Sequence.Service.Common.Configuration;
    using JalvoVan.Std.Sequence.Service.Common.Interfaces;
    using JalvoVan.Std.Sequence.Service.Common.Requests;
    using JalvoVan.Std.Sequence.Service.Configuration;
    using JalvoVan.Std.Sequence.Service.Interfaces;

    /// <summary>
    /// The server services.
    /// </summary>
    public class ServerServices : IServerServices
    {
        /// <summary>
        /// The m_providers manager.
        /// </summary>
        private readonly IProvidersManager m_providersManager;

        /// <summary>
        /// The m_server configuration.
        /// </summary>
        private readonly IServerConfiguration m_serverConfiguration;

        /// <summary>
        /// The m_cache allocator.
        /// </summary>
        private readonly IServerCacheAllocatorFactory m_serverCacheAllocatorFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerServices"/> class. 
        /// Ctor
        /// </summary>
        public ServerServices()
        {
            IConfigurationServices configurationServices = new ConfigurationServices();
            IAssemblyBinder assemblyBinder = new AssemblyBinder();
            // The configuration must exist before the providers manager, whose constructor reads
            // the provider list from it and loads every provider at once.
            this.m_serverConfiguration = new ServerConfiguration(configurationServices);
            this.m_providersManager = new ProvidersManager(this.m_serverConfiguration, assemblyBinder);

            // The factory keeps its allocator in a static field, so all instances of this class
            // work on one cache.
            this.m_serverCacheAllocatorFactory = new ServerCacheAllocatorFactory();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerServices"/> class.
        /// </summary>
        /// <param name="providersManager">
        /// The providers manager.
        /// </param>
        /// <param name="serverConfiguration">
        /// The server configuration.
        /// </param>
        /// <param name="serverCacheAllocatorFactory">The server cache allocator factory.</param>
        public ServerServices(
            IProvidersManager providersManager,
            IServerConfiguration serverConfiguration,
            IServerCacheAllocatorFactory serverCacheAllocatorFactory)
        {
            this.m_providersManager = providersManager;
            this.m_serverConfiguration = serverConfiguration;
            this.m_serverCacheAllocatorFactory = serverCacheAllocatorFactory;
        }

        #region IServerServices Members

        /// <summary>
        /// The allocate.
        /// </summary>
        /// <param name="allocateRequests">
        /// The allocate request.
        /// </param>
        public List<string> Allocate(List<AllocateRequest> allocateRequests)
        {
            // Results come back in request order, one value per request, and an empty list gives
            // an empty result.
            List<string> allocatedValues = new List<string>();
            foreach (AllocateRequest request in allocateRequests)
            {
                string singleValue = this.AllocateSingleRequest(request);
                allocatedValues.Add(singleValue);
            }

            return allocatedValues;
        }

        /// <summary>
        /// The allocate single request.
        /// </summary>
        /// <param name="allocateRequest">The allocate request.</param>
        private string AllocateSingleRequest(AllocateRequest allocateRequest)
        {
            string allocatedValue;
            RequestParameters reqParms = new RequestParameters();
            // The parsed parameters, together with the provider name, pick which cache entry is
            // filled and read.
            reqParms.FromString(allocateRequest.RequestParameters);
            ICacheAllocator cacheAllocator = this.m_serverCacheAllocatorFactory.GetServerCacheAllocator();

            // Indexing the dictionary throws for a provider name missing from the configuration,
            // before any provider is called. The size was capped at 100 when the configuration was
            // read.
            int quantityToAllocate = this.m_serverConfiguration.ServerData.ServerProviderInformationData[
                allocateRequest.ProviderName].ClientCacheSize;

            ISequenceProvider provider = this.m_providersManager[allocateRequest.ProviderName];
            // The quantity is read again on each pass. For example, a target of 10 with 7 values
            // cached calls the provider three times, and a cache already at 10 calls it not at
            // all.
            while (cacheAllocator.GetCurrentQuantity(allocateRequest.ProviderName, reqParms) < quantityToAllocate)
            {
                string newAllocatedValue;
                try
                {
                    newAllocatedValue = provider.Allocate(reqParms);
                }
                catch (Exception ex)
                {
                    // The error is logged and rethrown with its stack intact, and values added to
                    // the cache in earlier passes stay there.
                    Logger.Log(LogTypes.Panic, "Allocation from provider failed with message: {0}", new Context("SequenceService"), ex.Message);
                    throw;
                }

                cacheAllocator.IncreaseCache(allocateRequest.ProviderName, reqParms, newAllocatedValue);
            }

            List<string> valuesFromCache;
            // Only the single allocated value is returned, and the list of values from the cache
            // is discarded.
            cacheAllocator.GetAllocatedValuesFromCache(
                allocateRequest.ProviderName, reqParms, quantityToAllocate, out valuesFromCache, out allocatedValue);
            return allocatedValue;
        }

        /// <summary>
        /// The deallocate.
        /// </summary>
        /// <param name="deAllocateRequests">
        /// The deallocate request.
        /// </param>
        public void Deallocate(List<DeAllocateRequest> deAllocateRequests)
        {
            // A null list does nothing.
            if (deAllocateRequests != null)
            {
                foreach (DeAllocateRequest dealloc in deAllocateRequests)
                {
                    ISequenceProvider provider = this.m_providersManager[dealloc.ProviderName];
                    provider.Deallocate(dealloc);
                }
            }
        }

        #endregion
    }
}
