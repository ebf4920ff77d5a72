/*
 * Offers the vault's batch file operations as a service. Each method hands its array of
 * definitions, unchanged, to one VaultFileOperations object and returns that object's result array
 * as is. The class keeps no state of its own, so any state shared between calls, and any order the
 * calls must follow, belong to VaultFileOperations.
 */
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Services;
using System.ServiceModel.Channels;

namespace JalvoVan.Std.Vault.Server.Wcf
{
    public class VaultFileOperationService :
        IVaultFileOperationService
    {
        /// <summary>
        /// Created along with the service object and shared by every method, so its lifetime
        /// follows however the host creates instances of this class.
        /// </summary>
        private readonly VaultFileOperations vaultOperations = new VaultFileOperations();

        /// <summary>
        /// None of these methods checks its argument. A null or empty array, and any exception
        /// thrown while handling it, passes straight through from or to the operations object.
        /// </summary>
        public PutFileResult[] PutFiles(PutFileDefinition[] definitions)
        {
            return this.vaultOperations.PutFiles(definitions);
        }

        public GetFileResult[] GetFiles(GetFileDefinition[] definitions)
        {
            return this.vaultOperations.GetFiles(definitions);
        }

        public CopyFileFromVaultToVaultResult[] CopyFilesFromVaultToVault(CopyFileFromVaultToVaultDefinition[] definitions)
        {
            return this.vaultOperations.CopyFilesFromVaultToVault(definitions);
        }

        public MoveFileFromVaultToVaultResult[] MoveFilesFromVaultToVault(MoveFileFromVaultToVaultDefinition[] definitions)
        {
            return this.vaultOperations.MoveFilesFromVaultToVault(definitions);
        }

        public DeleteFileResult[] DeleteFiles(DeleteFileDefinition[] definitions)
        {
            return this.vaultOperations.DeleteFiles(definitions);
        }

        public FileExistsResult[] FilesExist(FileExistsDefinition[] definitions)
        {
            return this.vaultOperations.FilesExist(definitions);
        }

        public GetFileAttributesResult[] GetFilesAttributes(GetFileAttributesDefinition[] definitions)
        {
            return this.vaultOperations.GetFilesAttributes(definitions);
        }

        public SetFileAttributesResult[] SetFilesAttributes(SetFileAttributesDefinition[] definitions)
        {
            return this.vaultOperations.SetFilesAttributes(definitions);
        }

        public GetFilePermissionsResult[] GetFilesPermissions(GetFilePermissionsDefinition[] definitions)
        {
            return this.vaultOperations.GetFilesPermissions(definitions);
        }

        public SetFilePermissionsResult[] SetFilesPermissions(SetFilePermissionsDefinition[] definitions)
        {
            return this.vaultOperations.SetFilesPermissions(definitions);
        }

        /// <summary>
        /// Like the other methods, it takes an array, so one call can carry several listing
        /// requests.
        /// </summary>
        public GetFileListResult[] GetFileList(GetFileListDefinition[] definitions)
        {
            return this.vaultOperations.GetFileList(definitions);
        }
    }
}
