/*
 * Declares a WCF service contract with two operations, allocate and deallocate, each taking a usid
 * string and an array of requests.
 */
using System.ServiceModel;
using JalvoVan.Std.Sequence.Service.Common.Requests;

namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
    /// <summary>
    /// Known-type attributes let WCF serialize these request classes, including RequestParameters,
    /// which neither operation signature names.
    /// </summary>
    [ServiceKnownType(typeof(RequestParameters))]
    [ServiceKnownType(typeof(AllocateRequest))]
    [ServiceKnownType(typeof(DeAllocateRequest))]
    [ServiceContract]
    public interface IWCFSequenceService
    {
        [OperationContract]
        string[] Allocate(string usid, AllocateRequest[] allocateRequests);

        [OperationContract]
        void Deallocate(string usid, DeAllocateRequest[] deAllocateRequests);
    }
}
