/*
 * Requests and responses of the diagnostics services. DataContract types travel as serialized
 * members. MessageContract types that carry a Stream put their other values in message headers,
 * because a streamed body holds the stream alone.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using JalvoVan.Std.Diagnostics.Common.Logging;

namespace JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Requests
{
    /// <summary>
    /// Sent by an agent on keep-alive; it identifies the agent by machine name and reports when its
    /// application was last active.
    /// </summary>
    [DataContract]
    public class KeepAliveRequest
    {
        [DataMember] public string MachineName { get; set; }
        [DataMember] public DateTime LastApplicationActivityTime { get; set; }
    }

    /// <summary>
    /// Machine details an agent sends when it registers, together with the logger settings it uses.
    /// </summary>
    [DataContract]
    public class RegisterRequest
    {
        [DataMember] public string MachineName { get; set; }
        [DataMember] public string MachineIP { get; set; }
        [DataMember] public string OsVersion { get; set; }
        [DataMember] public DateTime RegisterTime { get; set; }
        [DataMember] public LoggerInfo LoggerInfo { get; set; }
    }

    /// <summary>
    /// Names a package, one of its execution handlers and an agent machine: the same three values
    /// an ExportPackageProcessorRequest holds.
    /// </summary>
    [DataContract]
    public class UpdatePackageRequest
    {
        [DataMember] public string ExecutionHandler { get; set; }
        [DataMember] public string PackageName { get; set; }
        [DataMember] public string MachineName { get; set; }
    }

    /// <summary>
    /// Only the package name is sent, as a header; the zip comes back as the stream body of
    /// DownloadPackageResponse.
    /// </summary>
    [MessageContract]
    public class DownloadPackageRequest
    {
        [MessageHeader] public string PackageName { get; set; }
    }

    /// <summary>A zipped package (PackageDefinition.xml and its items) sent to the center.</summary>
    [MessageContract]
    public class UploadPackageRequest
    {
        /// <summary>
        /// FileName and UserId are headers because the body member is the stream alone.
        /// </summary>
        [MessageHeader] public string FileName { get; set; }
        [MessageHeader] public string UserId { get; set; }
        [MessageBodyMember] public Stream FileContent { get; set; }
    }

    /// <summary>The zipped results of one execution handler on one agent machine.</summary>
    [MessageContract]
    public class UploadPackageItemRequest
    {
        [MessageHeader] public string PackageName { get; set; }
        [MessageHeader] public string ExecutionHandler { get; set; }
        [MessageHeader] public string MachineName { get; set; }
        [MessageBodyMember] public Stream FileContent { get; set; }
    }

    /// <summary>
    /// A plain data contract with no stream, so its three names travel in the body.
    /// </summary>
    [DataContract]
    public class GetFileListRequest
    {
        [DataMember] public string PackageName { get; set; }
        [DataMember] public string ExecutionHandler { get; set; }
        [DataMember] public string MachineName { get; set; }
    }

    /// <summary>
    /// Asks for one file by name; its content comes back as the stream body of GetFileResponse.
    /// </summary>
    [MessageContract]
    public class GetFileRequest
    {
        [MessageHeader] public string FileName { get; set; }
    }
}

namespace JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Responses
{
    /// <summary>The center's time and the agent's next command, empty when none is queued.</summary>
    [DataContract]
    public class KeepAliveResponse
    {
        /// <summary>
        /// Deserializing does not run this constructor; the data contract serializer fills the
        /// members directly.
        /// </summary>
        public KeepAliveResponse(DateTime centerTime, string command, string parameters)
        {
            CenterTime = centerTime;
            Command = command;
            Parameters = parameters;
        }

        [DataMember] public DateTime CenterTime { get; set; }
        [DataMember] public string Command { get; set; }
        [DataMember] public string Parameters { get; set; }
    }

    [MessageContract]
    public class DownloadPackageResponse
    {
        [MessageBodyMember] public Stream FileContent { get; set; }
    }

    [MessageContract]
    public class UploadPackageResponse
    {
        public UploadPackageResponse() { }
        public UploadPackageResponse(string packageName) { PackageName = packageName; }
        /// <summary>
        /// A header, since this message contract has no body member.
        /// </summary>
        [MessageHeader] public string PackageName { get; set; }
    }

    [DataContract]
    public class GetFileListResponse
    {
        [DataMember] public string[] FileList { get; set; }
    }

    [MessageContract]
    public class GetFileResponse
    {
        [MessageBodyMember] public Stream FileContent { get; set; }
    }
}
