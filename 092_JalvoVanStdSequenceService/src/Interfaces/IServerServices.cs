namespace JalvoVan.Std.Sequence.Service.Interfaces
{
    using System.Collections.Generic;

    using JalvoVan.Std.Sequence.Service.Common.Requests;

    /// <summary>
    /// Public interface of the server
    /// </summary>
    public interface IServerServices
    {
        /// <summary>
        /// Allocate operation
        /// </summary>
        List<string> Allocate(List<AllocateRequest> allocateRequests);

        /// <summary>
        /// Deallocate operation
        /// </summary>
        void Deallocate(List<DeAllocateRequest> deAllocateRequests);
    }
}
