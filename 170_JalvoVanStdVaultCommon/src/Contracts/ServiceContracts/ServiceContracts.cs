/*
 * WCF service contracts of the vault, split into four services: batch file operations, streamed
 * file transfer, sessions and transactions. The batch methods take an array of one definition type
 * and return an array of the matching result type. The session methods take one definition at a
 * time. Only the transfer operations declare a fault contract, so only their VaultFault details
 * reach clients as FaultException<VaultFault>.
 */
using System.ServiceModel;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.FaultContracts;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Results;

namespace JalvoVan.Std.Vault.Common.Contracts.ServiceContracts
{
    /// <summary>
    /// Batch file operations: one result per definition, in the same order.
    /// </summary>
    [ServiceContract]
    public interface IVaultFileOperationService
    {
        /// <summary>
        /// A definition carrying a TransactionId keeps its put pending until CommitTransactions
        /// receives that id.
        /// </summary>
        [OperationContract]
        PutFileResult[] PutFiles(PutFileDefinition[] definitions);

        [OperationContract]
        GetFileResult[] GetFiles(GetFileDefinition[] definitions);

        [OperationContract]
        CopyFileFromVaultToVaultResult[] CopyFilesFromVaultToVault(CopyFileFromVaultToVaultDefinition[] definitions);

        [OperationContract]
        MoveFileFromVaultToVaultResult[] MoveFilesFromVaultToVault(MoveFileFromVaultToVaultDefinition[] definitions);

        [OperationContract]
        DeleteFileResult[] DeleteFiles(DeleteFileDefinition[] definitions);

        [OperationContract]
        FileExistsResult[] FilesExist(FileExistsDefinition[] definitions);

        [OperationContract]
        GetFileAttributesResult[] GetFilesAttributes(GetFileAttributesDefinition[] definitions);

        [OperationContract]
        SetFileAttributesResult[] SetFilesAttributes(SetFileAttributesDefinition[] definitions);

        [OperationContract]
        GetFilePermissionsResult[] GetFilesPermissions(GetFilePermissionsDefinition[] definitions);

        [OperationContract]
        SetFilePermissionsResult[] SetFilesPermissions(SetFilePermissionsDefinition[] definitions);

        /// <summary>
        /// Each definition names one folder, and the matching result carries that folder's file
        /// names.
        /// </summary>
        [OperationContract]
        GetFileListResult[] GetFileList(GetFileListDefinition[] definitions);
    }

    /// <summary>
    /// Streams one file at a time; a transfer that cannot be served ends in a VaultFault.
    /// </summary>
    [ServiceContract]
    public interface IVaultFileTransferOperationService
    {
        /// <summary>
        /// A message contract with a Stream body lets the file content travel as a stream instead
        /// of inside a serialized data contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(VaultFault))]
        DownloadFileResult DownloadFile(DownloadFileDefinition definition);

        [OperationContract]
        [FaultContract(typeof(VaultFault))]
        UploadFileResult UploadFile(UploadFileDefinition definition);
    }

    [ServiceContract]
    public interface IVaultSessionOperationService
    {
        /// <summary>
        /// Opens the session whose Token the definitions sent to the other services then carry.
        /// </summary>
        [OperationContract]
        OpenSessionResult OpenSession(OpenSessionDefinition definition);

        [OperationContract]
        CloseSessionResult CloseSession(CloseSessionDefinition definition);

        [OperationContract]
        KeepAliveResult KeepAlive(KeepAliveDefinition definition);
    }

    [ServiceContract]
    public interface IVaultTransactionOperationService
    {
        /// <summary>
        /// Makes the puts pending under each given TransactionId final, and returns one result per
        /// definition.
        /// </summary>
        [OperationContract]
        CommitTransactionResult[] CommitTransactions(CommitTransactionDefinition[] definitions);

        /// <summary>
        /// Settles each given TransactionId the other way, so its pending puts are not committed.
        /// </summary>
        [OperationContract]
        RollbackTransactionResult[] RollbackTransactions(RollbackTransactionDefinition[] definitions);
    }
}
