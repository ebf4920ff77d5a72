using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjwsinfra
{
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATServerManager = com.quavanex.catjsystem.CATServerManager;
	using CATTrace = com.quavanex.catjsystem.CATTrace;
	using CATAlarmManager = com.quavanex.catjsystem.CATAlarmManager;
	using CATIAlarmListener = com.quavanex.catjsystem.CATIAlarmListener;
	using CATServerNotFoundException = com.quavanex.catjsystem.CATServerNotFoundException;
	using CATTransactionException = com.quavanex.catjsystem.catjsytransaction.CATTransactionException;
	using CATTransactionId = com.quavanex.catjsystem.catjsytransaction.CATTransactionId;
	using CATTransactionListener = com.quavanex.catjsystem.catjsytransaction.CATTransactionListener;
	using CATTransactionManager = com.quavanex.catjsystem.catjsytransaction.CATTransactionManager;
	using Pool = com.quavanex.catjwsinfra.catjwsipool.Pool;
	using PoolManager = com.quavanex.catjwsinfra.catjwsipool.PoolManager;
	using PooledObjectFactory = com.quavanex.catjwsinfra.catjwsipool.PooledObjectFactory;
	using HashMap = java.util.HashMap;
	using Iterator = java.util.Iterator;
	using Map = java.util.Map;
/// <summary> Gives access to web services running within CATIA V5.
/// It uses a number of hashmaps to reference services locally ... the object is
/// to keep the service available after it's first use so that services can be
/// reused ... unfortunately this introduces the possibility of memory leak
/// but since any service will only be available one or two levels out of
/// CATIA, these will be cleared shortly after use.
/// 
/// </summary>
public partial class CATServiceManagerServer:CATServiceManagerBase
	{
        /// <summary>
        /// Keeps one Boolean per ServiceDescriptor and drops them all on each alarm. The map is
        /// static, so every instance shares it.
        /// </summary>
        private class DescriptorCache : CATIAlarmListener {
            private static Map _cache = new HashMap();
            private const long TIMEOUT = 3600000; //1 hour
            
            /// <summary>
            /// Clears the whole cache, then re-arms the alarm for another TIMEOUT. Entries
            /// therefore live at most about one hour (3600000 ms).
            /// </summary>
            public void alarm() {
                _cache.clear();
                CATAlarmManager.getInstance().create(TIMEOUT, this);
            }              
            
            public java.lang.Boolean get(ServiceDescriptor descriptor) {
                return (java.lang.Boolean)_cache.get(descriptor);
            }
            
            public void put(ServiceDescriptor descriptor, java.lang.Boolean value) {
                _cache.put(descriptor, value);
            }
        }
        /// <summary> Returns the object identified by targetService, checking whether the service should run locally.
        /// @param targetService - the service identifier
        /// </summary>
        /// <returns> The service object.
        /// </returns>
		public override System.Object findService(string targetService)
		{
			// Defaults to checking whether the service should run in this server.
			return findService(targetService, true);
		}
		
		/// <summary>
		/// Returns the object identified by serviceId
		/// </summary>
		/// <param name="targetService">Service identifier</param>
		/// <param name="bCheck">check whether the service should run locally</param>
		/// <returns>The Proxy service object</returns>
		public override System.Object findService(string targetService, bool bCheck)
		{
			// For trace purpose, getting an item should be written in the global trace file
			if (CATServiceManager.mon.isTracing(1))
			{
				CATServiceManager.mon.traceText(new System.String(("CATServiceManagerServer.findService(" + targetService).ToCharArray()) + ")");
				CATServiceManager.mon.traceText(new System.String(("Service asked through " + CATSession.getCurrentSession().getProperty("HTTP.Server")).ToCharArray()));
			}
			
			// A proxy is found here only for non-Java remote services, which are the only ones
			// ever put in this map. Java services always take the pool or transaction path below.
			System.Object serviceObject = _serviceIdToProxy.get(targetService);
			
			if (serviceObject != null)
			{
				if (CATServiceManager.mon.isTracing(1))
					CATServiceManager.mon.traceText("Using cached proxy");
			}
			else
			{
				System.String serviceId = getServiceId(targetService);
				
				if (CATServiceManager.mon.isTracing(1))
					CATServiceManager.mon.traceText(new System.String(("Service identifier: " + serviceId).ToCharArray()));
				
				ServiceDescriptor serviceDescriptor = ServiceDescriptor.getDescriptorById(serviceId);
				
				bool bThisserver = runsInThisServer(targetService, serviceDescriptor);
				
				if (CATServiceManager.mon.isTracing(1))
					CATServiceManager.mon.traceText(new System.String(("Service runs in this server: " + (bThisserver ? "true" : "false")).ToCharArray()));
				
				// Runs locally only for a Java descriptor, and only when the check is off or the
				// service belongs to this server. Anything else falls through to the remote query.
				if (serviceDescriptor != null && serviceDescriptor.getLanguage().Equals(ServiceDescriptor.Language.JAVA_LANGUAGE) && (!bCheck || bThisserver))
				{
					if (CATServiceManager.mon.isTracing(1))
						CATServiceManager.mon.traceText("Service is running locally");
					
					CATTransactionId transactionId = null;
					CATTransactionManager transactionManager = CATTransactionManager.getInstance();
					if (transactionManager != null)
					{
						try
						{
							// A failure here is only printed, and the lookup goes on with no
							// transaction, so the service object is not tied to any transaction.
							transactionId = transactionManager.getTransactionId();
						}
						catch (CATTransactionException e)
						{
							e.printStackTrace();
						}
					}
					
					if (transactionId != null)
					{
						if (CATServiceManager.mon.isTracing(1))
							CATServiceManager.mon.traceText("Service is asked within a transaction scope");
						
						Map serviceIdToObject = (Map) _txToServices.get(transactionId);
						
						// The first local lookup in a transaction creates its map and registers
						// one listener. That listener hands the objects back to their pools when
						// the transaction ends.
						if (serviceIdToObject == null)
						{
							serviceIdToObject = new HashMap();
							_txToServices.put(transactionId, serviceIdToObject);
							
							CATTransactionListener listener = new ServiceTxListener(this, transactionId);
							try
							{
								transactionManager.registerTransactionListener(listener);
							}
							catch (CATTransactionException e)
							{
								e.printStackTrace();
							}
						}
						
						// Inside the same transaction, the same service id returns the same pooled
						// object.
						serviceObject = serviceIdToObject.get(serviceId);
					}
					else
					{
						if (CATServiceManager.mon.isTracing(1))
							CATServiceManager.mon.traceText("Service is asked outside a transaction scope");
					}
					
					if (serviceObject == null)
					{
						// Local service
						Pool pool = (Pool) _serviceIdToPool.get(serviceId);
						if (pool == null)
						{
							PooledObjectFactory poolObjectFactory = new ServiceFactory(serviceDescriptor);
							// Pools are created lazily, one per service id, sized from the
							// descriptor.
							pool = PoolManager.getInstance().createPool(serviceDescriptor.getPoolSize(), poolObjectFactory);
							_serviceIdToPool.put(serviceId, pool);
						}
						serviceObject = pool.get();
						
						// Outside a transaction the pooled object is not recorded anywhere, so
						// nothing in this class puts it back in the pool.
						if (serviceObject != null && transactionId != null)
						{
							Map serviceIdToObject = (Map) _txToServices.get(transactionId);
							serviceIdToObject.put(serviceId, serviceObject);
						}
					}
				}
				else
				{
					if (CATServiceManager.mon.isTracing(1))
						CATServiceManager.mon.traceText("Service is remotely defined");
					
					// Remote service
					System.Object[] results = queryService(targetService);
					if (results != null)
					{
						serviceObject = results[0];
						// Java objects are not cached as proxies, because a transaction listener
						// must return them to the pool.
						if (serviceDescriptor == null || !serviceDescriptor.getLanguage().Equals(ServiceDescriptor.Language.JAVA_LANGUAGE))
						{
							// Can't cache Java object because it needs cleaning
							// when transaction is over (see ServiceTxListener.afterCompletion)
							_serviceIdToProxy.put(targetService, serviceObject);
						}
						// Stored for getInterface, which queries the directory itself for a local
						// service.
						_serviceIdToItfDescriptor.put(serviceId, results[1]);
					}
				}
			}
			return serviceObject;
		}
		
		/// <summary> Returns the interface descriptor for the service identified by serviceId</summary>
		public override System.Object getInterface(System.String serviceId)
		{
			// Fills the interface map from a service query when the entry is missing.
			if (!_serviceIdToItfDescriptor.containsKey(serviceId))
			{
				System.Object[] results = queryService(serviceId);
				if (results != null)
					_serviceIdToItfDescriptor.put(serviceId, results[1]);
			}
			return _serviceIdToItfDescriptor.get(serviceId);
		}

        private class ServiceTxListener : CATTransactionListener
        {
            private CATTransactionId _associatedTx;
            private CATServiceManagerServer _owner;

            public ServiceTxListener(CATServiceManagerServer owner, CATTransactionId iTx)
            {
                _owner = owner;
                _associatedTx = iTx;
            }

            public virtual void afterCompletion(int status)
            {
                if (CATServiceManager.mon.isTracing(1))
                    CATServiceManager.mon.traceText("Transaction finished, return services to pools");
                
                // Every object checked out under this transaction goes back to its service's pool,
                // whatever the completion status.
                Map serviceIdToObject = (Map) _owner._txToServices.get(_associatedTx);
                if (serviceIdToObject != null)
                {
                    Iterator entries = serviceIdToObject.entrySet().iterator();
                    while (entries.hasNext())
                    {
                        java.util.Map.Entry entry = (java.util.Map.Entry) entries.next();
                        System.String serviceId = (System.String) entry.getKey();
                        System.Object service = entry.getValue();
                        Pool pool = (Pool) _owner._serviceIdToPool.get(serviceId);
                        if (pool != null && service != null)
                            pool.put(service);
                    }
                }
                
                // Drops the transaction entry so that the map does not grow with finished
                // transactions.
                _owner._txToServices.remove(_associatedTx);
                _associatedTx = null;
            }
            
            public virtual void beforeCompletion()
            {
            }
        }

        public CATServiceManagerServer()
		{
			_serviceIdToPool = new HashMap();
			_serviceIdToProxy = new HashMap();
			_serviceIdToItfDescriptor = new HashMap();
			_txToServices = new HashMap();
		}
		
		private Map _serviceIdToPool; // Service Id to pool
		private Map _serviceIdToProxy; // Service Id to proxy object (CORBA)
		private Map _serviceIdToItfDescriptor; // Service Id to Ws interface object
		private Map _txToServices; // transaction id to services associated in transaction
		private static DescriptorCache _runsInThisServerCache;
    }
}
