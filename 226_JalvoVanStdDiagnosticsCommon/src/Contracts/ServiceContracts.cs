using System.ServiceModel;
using JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Requests;
using JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Responses;
using JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts.Faults;
using JalvoVan.Std.Diagnostics.Common.Logging;

namespace JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts
{
    /// <summary>
    /// The agents' control channel to the diagnostics center: registration, keep-alive (which
    /// answers with the agent's next command) and the report that a package was executed.
    /// </summary>
    [ServiceContract]
    public interface IAgentControlService
    {
        [OperationContract, FaultContract(typeof(DiagnosticsFault))]
        KeepAliveResponse KeepAlive(KeepAliveRequest request);

        [OperationContract, FaultContract(typeof(DiagnosticsFault))]
        void Register(RegisterRequest request);

        [OperationContract, FaultContract(typeof(DiagnosticsFault))]
        void UpdatePackage(UpdatePackageRequest request);
    }

    /// <summary>
    /// Package files between the center and the agents; the file contents travel as streams.
    /// </summary>
    [ServiceContract]
    public interface IPackageTransferService
    {
        [OperationContract]
        DownloadPackageResponse Download(DownloadPackageRequest request);

        [OperationContract]
        UploadPackageResponse Upload(UploadPackageRequest request);

        [OperationContract]
        void UploadPackageItem(UploadPackageItemRequest request);

        [OperationContract]
        GetFileListResponse GetFileList(GetFileListRequest request);

        [OperationContract]
        GetFileResponse GetFile(GetFileRequest request);
    }

    /// <summary>
    /// The agents' log messages, stored by the center.
    /// </summary>
    [ServiceContract]
    public interface ILogService
    {
        [OperationContract]
        void Log(LogMessage[] logMessages);
    }
}

namespace JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts.Faults
{
    using System.Runtime.Serialization;

    /// <summary>The error a diagnostics service reports to its caller.</summary>
    [DataContract]
    public class DiagnosticsFault
    {
        [DataMember]
        public string Message { get; set; }
    }
}
