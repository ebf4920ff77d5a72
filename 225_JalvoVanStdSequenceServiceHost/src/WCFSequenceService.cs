using System.Collections.Generic;
using System.ServiceModel;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;
using JalvoVan.Std.Sequence.Service.Common.Requests;
using JalvoVan.Std.Sequence.Service.Interfaces;

namespace JalvoVan.Std.Sequence.Service.Host
{
    /// <summary>
    /// The sequence service's WCF face: one instance for the host, handing the requests to the
    /// server services (which read the configuration and load the providers once).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WCFSequenceService : IWCFSequenceService
    {
        private readonly IServerServices m_serverServices;

        public WCFSequenceService() : this(new ServerServices())
        {
        }

        public WCFSequenceService(IServerServices serverServices)
        {
            m_serverServices = serverServices;
        }

        public string[] Allocate(string usid, AllocateRequest[] allocateRequests)
        {
            return m_serverServices.Allocate(new List<AllocateRequest>(allocateRequests)).ToArray();
        }

        public void Deallocate(string usid, DeAllocateRequest[] deAllocateRequests)
        {
            m_serverServices.Deallocate(deAllocateRequests == null ? null : new List<DeAllocateRequest>(deAllocateRequests));
        }
    }
}
