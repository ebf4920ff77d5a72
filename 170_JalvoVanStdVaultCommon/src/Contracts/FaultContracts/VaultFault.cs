using System.Runtime.Serialization;

namespace JalvoVan.Std.Vault.Common.Contracts.FaultContracts
{
    /// <summary>
    /// The fault a vault service sends when a streamed transfer cannot be served (no session, no
    /// such file...).
    /// </summary>
    [DataContract]
    public class VaultFault
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string FileName { get; set; }
    }
}
