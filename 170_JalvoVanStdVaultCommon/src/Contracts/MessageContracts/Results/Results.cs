using System.IO;
using System.ServiceModel;

namespace JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Results
{
    /// <summary>
    /// The content of the downloaded file, streamed; the reader closes the stream.
    /// </summary>
    [MessageContract]
    public class DownloadFileResult
    {
        [MessageHeader]
        public long Length { get; set; }

        [MessageBodyMember]
        public Stream FileStream { get; set; }
    }

    [MessageContract]
    public class UploadFileResult
    {
        [MessageHeader]
        public long Length { get; set; }
    }
}
