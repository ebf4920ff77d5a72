using System.IO;
using System.ServiceModel;

namespace JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Definitions
{
    /// <summary>
    /// Asks for one vault file; the reply streams its content.
    /// </summary>
    [MessageContract]
    public class DownloadFileDefinition
    {
        [MessageHeader]
        public string Token { get; set; }

        [MessageHeader]
        public int VaultId { get; set; }

        [MessageHeader]
        public string FileName { get; set; }
    }

    /// <summary>
    /// Streams one file into a vault; the headers say where, the body is the content.
    /// </summary>
    [MessageContract]
    public class UploadFileDefinition
    {
        [MessageHeader]
        public string Token { get; set; }

        [MessageHeader]
        public int VaultId { get; set; }

        [MessageHeader]
        public string FileName { get; set; }

        [MessageHeader]
        public string TransactionId { get; set; }

        [MessageBodyMember]
        public Stream FileStream { get; set; }
    }
}
