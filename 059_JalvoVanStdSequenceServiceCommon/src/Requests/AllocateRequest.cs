/*
 * Data-contract message carrying an allocation request: the provider name, its parameters in
 * string form and a session id, all serialized through DataMember properties.
 */
using System.Runtime.Serialization;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;
using JalvoVan.Std.Sequence.Service.Common.Requests;


namespace JalvoVan.Std.Sequence.Service.Common.Requests
{
    [DataContract]
    public class AllocateRequest : IAllocateRequest
    {
        private string m_usid;
        private string m_providerName;
        private string m_requestParameters;

        public AllocateRequest()
        {
        }

        /// <summary>
        /// Sets all three values; the parameterless constructor leaves them null.
        /// </summary>
        public AllocateRequest(string providerName, string requestParameters, string usid)
        {
            this.ProviderName = providerName;
            this.RequestParameters = requestParameters;
            this.Usid = usid;
        }

        /// <summary>
        /// Usid is not part of IAllocateRequest, so code holding only the interface cannot see it.
        /// </summary>
        [DataMember]
        public string Usid
        {
            get { return m_usid; }
            set { m_usid = value; }
        }

        [DataMember]
        public string ProviderName
        {
            get { return m_providerName; }
            set { m_providerName = value; }
        }

        [DataMember]
        public string RequestParameters
        {
            get { return m_requestParameters; }
            set { m_requestParameters = value; }
        }
    }
}
