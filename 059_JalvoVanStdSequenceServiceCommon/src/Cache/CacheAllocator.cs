using System;
using System.Collections.Generic;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;
using JalvoVan.Std.Sequence.Service.Common.Requests;
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Sequence.Service.Common.Cache
{
    /// <summary>
    /// Hands out sequence values from a per-key cache of expressions, where the key is the provider
    /// name plus the request parameters. Every read and write of the cache source happens under one
    /// static lock that is shared by all instances.
    /// </summary>
    public class CacheAllocator : ICacheAllocator
    {
        #region members
        /// <summary>
        /// The lock is static, so two allocators that wrap different cache sources still serialize
        /// against each other.
        /// </summary>
        private static readonly object m_cacheAccessLock = new object();
        private readonly IProtocolServicesManager m_protocolServicesManager;
        private readonly ICacheSource m_cacheSource;
        #endregion

        #region constructor
        public CacheAllocator(IProtocolServicesManager protocolServicesManager, ICacheSource cacheSource)
        {
            m_protocolServicesManager = protocolServicesManager;
            m_cacheSource = cacheSource;

            //Load cache values to cache
            m_cacheSource.Load();            
        }

        /// <summary>
        /// Persists the cache when the allocator is finalized. The finalizer runs on the finalizer
        /// thread, and the cache source it uses may already have been finalized; a save that fails
        /// there is logged, as an exception on that thread would end the process.
        /// </summary>
        ~CacheAllocator()
        {
            try
            {
                lock (m_cacheAccessLock)
                {
                    m_cacheSource.Save();
                }
                Logger.Log(LogTypes.Debug, "CacheAllocator CacheSource saved from destructor");
            }
            catch (Exception ex)
            {
                Logger.Log(LogTypes.Error, "CacheAllocator CacheSource could not be saved from destructor: {0}", ex.Message);
            }
        }
        #endregion

        public void GetAllocatedValuesFromCache(string providerName, RequestParameters parameters, int quantity,
            out List<string> asValues, out string asExpression)
		{            
			asValues = null;
			asExpression = null;
			// The key is built before the provider check, so providerName and parameters are both
			// used even when the lookup misses.
			string cacheAllocationKey = GenerateAllocationRequestKey(providerName, parameters);

            // An unknown provider leaves both outputs null and does not throw, which the caller
            // reads as "nothing cached".
            if (m_protocolServicesManager.ProtocolServices.ContainsKey(providerName))
            {
                IProtocolServices protocolServices = m_protocolServicesManager.ProtocolServices[providerName];

                lock (m_cacheAccessLock)
                {
                    // The indexer returns null for missing keys, and IsNullOrEmpty alone already
                    // covers that case.
                    if (m_cacheSource[cacheAllocationKey] != null && String.IsNullOrEmpty(m_cacheSource[cacheAllocationKey]) == false)
                    {
                        // verify if the values is valid for this allocation
                        if (protocolServices.IsValid(m_cacheSource[cacheAllocationKey]))
                        {
                            string remainingExpression;

                            // The handler splits the cached expression into the values handed out
                            // now and what is left over. Values are removed only when the
                            // expression passes IsValid; an invalid expression stays in the cache
                            // unchanged.
                            protocolServices.ExtractValues(m_cacheSource[cacheAllocationKey], quantity,
                                                              out asValues, out asExpression,
                                                              out remainingExpression);

                            // Storing the remainder under the same lock means two concurrent
                            // callers can never receive the same values.
                            m_cacheSource[cacheAllocationKey] = remainingExpression;
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Adds a newly allocated expression to the cache. An empty or missing entry is simply
		/// replaced; otherwise the provider's handler merges the two. On the merge path, an unknown
		/// provider throws KeyNotFoundException.
		/// </summary>
		public void IncreaseCache(string providerName, RequestParameters parameters, string expression)
		{
			string cacheAllocationKey = GenerateAllocationRequestKey(providerName, parameters);
			
            lock (m_cacheAccessLock)
			{			
				if (String.IsNullOrEmpty(m_cacheSource[cacheAllocationKey]))
				{            
					m_cacheSource[cacheAllocationKey] = expression;
				}
				else
				{				
					m_cacheSource[cacheAllocationKey] = m_protocolServicesManager.ProtocolServices[providerName].MergeExpressions(m_cacheSource[cacheAllocationKey], expression);
				}
			}   			
		}

		/// <summary>
		/// Example: provider "P" with parameters {a=1,b=2} gives the key "P;a;1;b;2". The parameter
		/// separator is also ';', so different combinations of provider and parameters can produce
		/// the same key.
		/// </summary>
		private static string GenerateAllocationRequestKey(string providerName, RequestParameters parameters)
		{
			// Create a key to the watch list as a concatenation of providerName&parameters.
			return providerName + ";" + parameters;
		}

		/// <summary>
		/// Returns 0 when there is no cached entry. With an entry, an unknown provider throws
		/// instead of returning 0.
		/// </summary>
		public int GetCurrentQuantity(string providerName, RequestParameters parameters)
		{
			string cacheAllocationKey = GenerateAllocationRequestKey(providerName, parameters);

            lock (m_cacheAccessLock)
			{
				//The cached item may not exist
				if (!String.IsNullOrEmpty(m_cacheSource[cacheAllocationKey]))
				{
					IProtocolServices protocolServices = m_protocolServicesManager.ProtocolServices[providerName];
					return protocolServices.GetCurrentQuantity(m_cacheSource[cacheAllocationKey]);            
				}
			}
					
			// Meaning - the number of elements in the cache is zero
			return 0;
		}

		/// <summary>
		/// This function is called after the constructor is called
		/// and all the values are in the cache, so the cache source
		/// can be saved to file.
		/// </summary>
		public void SaveCache()
		{
            // Saving under the allocator lock keeps the written file from interleaving with
            // allocations that are still in flight.
            lock (m_cacheAccessLock)
		    {
                m_cacheSource.Save();
		    }
            Logger.Log(LogTypes.Debug, "CacheAllocator CacheSource saved by call");
		}
    }
}
