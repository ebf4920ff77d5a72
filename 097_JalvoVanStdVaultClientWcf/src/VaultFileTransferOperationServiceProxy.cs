/*
 * Wraps the file-transfer contract so that DownloadFile and UploadFile go straight to a WCF
 * channel. VaultServicesFactory makes that channel from the client configuration when the proxy is
 * constructed. Unlike the batch proxies, each call carries one definition and returns one result,
 * and the same channel serves every call.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;

using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.FaultContracts;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Vault.Client.Wcf
{
    #region VaultFileTransferOperationServiceProxy
    public class VaultFileTransferOperationServiceProxy : IVaultFileTransferOperationService
    {
        IVaultFileTransferOperationService service;

        #region Constructor
        public VaultFileTransferOperationServiceProxy(IVaultClientConfiguration configuration)
        {
            service = VaultServicesFactory.CreateFileTransferOperationService(configuration);
        }
        #endregion

        #region DownloadFile
        /// <summary>
        /// The definition object is handed over unchanged and the service's result is returned as
        /// is. Exceptions from the channel are not caught here.
        /// </summary>
        public DownloadFileResult DownloadFile(DownloadFileDefinition definition)
        {
            return service.DownloadFile(definition);
        }
        #endregion

        #region UploadFile
        public UploadFileResult UploadFile(UploadFileDefinition definition)
        {
            return service.UploadFile(definition);
        }
        #endregion
    }
    #endregion
}
