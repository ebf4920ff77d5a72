/*
 * Offers single-file download and upload as a service. Unlike the batch file service, each call
 * carries one definition and returns one result, both passed straight through to a
 * VaultFileTransferOperations object. The class keeps no state of its own.
 */
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Services;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Results;
using System.ServiceModel.Channels;

namespace JalvoVan.Std.Vault.Server.Wcf
{
    public class VaultFileTransferOperationService :
         IVaultFileTransferOperationService
    {
        /// <summary>
        /// Shared by both methods for the life of this service object; neither method adds checks
        /// or handling of its own.
        /// </summary>
        private readonly VaultFileTransferOperations vaultOperations = new VaultFileTransferOperations();


        public DownloadFileResult DownloadFile(DownloadFileDefinition definition)
        {
            return vaultOperations.DownloadFile(definition);
        }

        public UploadFileResult UploadFile(UploadFileDefinition definition)
        {
            return vaultOperations.UploadFile(definition);
        }
    }
}
