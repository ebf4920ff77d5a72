/*
 * Gives callers a local object for the file-operation contract. Each method forwards its array of
 * definitions unchanged to a WCF channel and returns the channel's array of results unchanged. The
 * constructor asks VaultServicesFactory for that channel once, using the client configuration. All
 * later calls share that channel, so the configuration must hold an endpoint entry for this
 * service before the proxy is built.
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
    #region VaultFileOperationServiceProxy
    public class VaultFileOperationServiceProxy : IVaultFileOperationService
    {
        /// <summary>
        /// Assigned only in the constructor, so one proxy always talks to the single address and
        /// binding fixed when it was built.
        /// </summary>
        IVaultFileOperationService service;

        #region Constructor
        /// <summary>
        /// Endpoint lookup, binding setup and channel creation all run here, so errors raised while
        /// building the channel, such as a malformed address, come out of this constructor rather
        /// than out of the first call.
        /// </summary>
        public VaultFileOperationServiceProxy(IVaultClientConfiguration configuration)
        {
            service = VaultServicesFactory.CreateFileOperationService(configuration);
        }
        #endregion

        #region PutFiles
        /// <summary>
        /// Each batch goes out as one remote call. Nothing here checks, splits or reorders the
        /// definitions, and any fault or communication exception from the channel reaches the
        /// caller as is.
        /// </summary>
        public PutFileResult[] PutFiles(PutFileDefinition[] definitions)
        {
            return service.PutFiles(definitions);
        }
        #endregion

        #region GetFiles
        public GetFileResult[] GetFiles(GetFileDefinition[] definitions)
        {
            return service.GetFiles(definitions);
        }
        #endregion

        #region CopyFilesFromVaultToVault
        public CopyFileFromVaultToVaultResult[] CopyFilesFromVaultToVault(CopyFileFromVaultToVaultDefinition[] definitions)
        {
            return service.CopyFilesFromVaultToVault(definitions);
        }
        #endregion

        #region DeleteFiles
        public DeleteFileResult[] DeleteFiles(DeleteFileDefinition[] definitions)
        {
            return service.DeleteFiles(definitions);
        }
        #endregion

        #region FilesExist
        public FileExistsResult[] FilesExist(FileExistsDefinition[] definitions)
        {
            return service.FilesExist(definitions);
        }
        #endregion

        #region GetFilesAttributes
        public GetFileAttributesResult[] GetFilesAttributes(GetFileAttributesDefinition[] definitions)
        {
            return service.GetFilesAttributes(definitions);
        }
        #endregion

        #region SetFilesAttributes
        public SetFileAttributesResult[] SetFilesAttributes(SetFileAttributesDefinition[] definitions)
        {
            return service.SetFilesAttributes(definitions);
        }
        #endregion

        #region GetFilesPermissions
        public GetFilePermissionsResult[] GetFilesPermissions(GetFilePermissionsDefinition[] definitions)
        {
            return service.GetFilesPermissions(definitions);
        }
        #endregion

        #region SetFilesPermissions
        public SetFilePermissionsResult[] SetFilesPermissions(SetFilePermissionsDefinition[] definitions)
        {
            return service.SetFilesPermissions(definitions);
        }
        #endregion

        #region MoveFilesFromVaultToVault
        public MoveFileFromVaultToVaultResult[] MoveFilesFromVaultToVault(MoveFileFromVaultToVaultDefinition[] definitions)
        {
            return service.MoveFilesFromVaultToVault(definitions);
        }
        #endregion

        #region GetFileList
        /// <summary>
        /// Same pass-through as the other methods: the whole request array is sent in one call and
        /// the result array comes back without inspection.
        /// </summary>
        public GetFileListResult[] GetFileList(GetFileListDefinition[] definitions)
        {
            return service.GetFileList(definitions);
        }
        #endregion
    }
    #endregion
}
