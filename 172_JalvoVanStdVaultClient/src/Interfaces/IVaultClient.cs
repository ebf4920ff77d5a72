/*
 * Declares the operations of a client of one vault server. In VaultClient, InitializeVaultClient
 * chooses the services every other member calls, so it comes first. The session calls open, keep
 * alive and close a session. The batch calls move files between local paths and vaults, work on
 * files inside vaults, and commit or roll back transactions.
 */
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Vault.Client.Interfaces
{
    /// <summary>
    /// A client of one vault server; the batch calls return one result per definition, in order.
    /// </summary>
    public interface IVaultClient
    {
        /// <summary>
        /// The configuration decides between remote proxies and in-process services in VaultClient.
        /// </summary>
        void InitializeVaultClient(IVaultClientConfiguration configuration);

        OpenSessionResult OpenSession(OpenSessionDefinition definition);

        CloseSessionResult CloseSession(CloseSessionDefinition definition);

        /// <summary>
        /// Each vault file is written to the local path its definition gives.
        /// </summary>
        GetFileResult[] DownloadFiles(GetFileDefinition[] definitions);

        /// <summary>
        /// A definition's TransactionId is passed on with the file, so the file can be finished
        /// later by CommitTransactions or RollbackTransactions.
        /// </summary>
        PutFileResult[] UploadFiles(PutFileDefinition[] definitions);

        CopyFileFromVaultToVaultResult[] CopyFilesFromVaultToVault(CopyFileFromVaultToVaultDefinition[] definitions);

        MoveFileFromVaultToVaultResult[] MoveFilesFromVaultToVault(MoveFileFromVaultToVaultDefinition[] definitions);

        DeleteFileResult[] DeleteFiles(DeleteFileDefinition[] definitions);

        FileExistsResult[] IsFilesExist(FileExistsDefinition[] definitions);

        GetFileAttributesResult[] GetFilesAttributes(GetFileAttributesDefinition[] definitions);

        SetFileAttributesResult[] SetFilesAttributes(SetFileAttributesDefinition[] definitions);

        /// <summary>
        /// Despite "Local" in the name, VaultClient passes these to the file operation service,
        /// like the other file calls.
        /// </summary>
        GetFilePermissionsResult[] GetLocalFilesPermissions(GetFilePermissionsDefinition[] definitions);

        SetFilePermissionsResult[] SetLocalFilesPermissions(SetFilePermissionsDefinition[] definitions);

        KeepAliveResult KeepAlive(KeepAliveDefinition definition);

        GetFileListResult[] GetFileLists(GetFileListDefinition[] definitions);

        CommitTransactionResult[] CommitTransactions(CommitTransactionDefinition[] definitions);

        RollbackTransactionResult[] RollbackTransactions(RollbackTransactionDefinition[] definitions);
    }
}
