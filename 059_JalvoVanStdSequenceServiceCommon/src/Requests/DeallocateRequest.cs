/*
 * Extends the allocation request with a deallocation buffer string, serialized as a further data
 * member alongside the inherited provider name, parameters and session id.
 */
using System.Runtime.Serialization;

namespace JalvoVan.Std.Sequence.Service.Common.Requests
{
    [DataContract]
    public class DeAllocateRequest : AllocateRequest
    {
        private string m_deallocateBuffer;

        public DeAllocateRequest(string providerName, string requestParameters, string deAllocateBuffer, string usid)
            : base(providerName, requestParameters, usid)
        {
            this.DeallocateBuffer = deAllocateBuffer;
        }

        [DataMember]
        public string DeallocateBuffer
        {
            get { return m_deallocateBuffer; }
            set { m_deallocateBuffer = value; }
        }
    }
}
