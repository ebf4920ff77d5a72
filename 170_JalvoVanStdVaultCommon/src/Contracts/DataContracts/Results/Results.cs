/*
 * Data contracts the vault services return, one result type for each operation definition type,
 * each extending OperationResult with what that operation reports. Only DataMember properties are
 * serialized. File results also name the vault and file they concern. List, session and
 * transaction results derive straight from OperationResult, so they name neither.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Enums;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Common.Interfaces.Enums;

namespace JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results
{
    /// <summary>
    /// Base of every result: its status and, for an error, the reason.
    /// </summary>
    [DataContract]
    public class OperationResult : IOperationResult
    {
        /// <summary>
        /// Set on every result, whatever its type, so callers can check it before reading the
        /// type's own members.
        /// </summary>
        [DataMember]
        public OperationStatusEnum Status { get; set; }

        [DataMember]
        public string Message { get; set; }
    }

    /// <summary>
    /// Names the vault file the result is for.
    /// </summary>
    [DataContract]
    public class FileOperationResult : OperationResult
    {
        /// <summary>
        /// Together with FileName, this ties each result in a batch to the file it is for without
        /// relying on its position alone.
        /// </summary>
        [DataMember]
        public int VaultId { get; set; }

        [DataMember]
        public string FileName { get; set; }
    }

    [DataContract]
    public class PutFileResult : FileOperationResult
    {
    }

    [DataContract]
    public class GetFileResult : FileOperationResult
    {
        /// <summary>
        /// Mirrors GetFileDefinition.LocalFilePath and tells where on the calling machine the file
        /// content ended up.
        /// </summary>
        [DataMember]
        public string LocalFilePath { get; set; }
    }

    [DataContract]
    public class CopyFileFromVaultToVaultResult : FileOperationResult
    {
    }

    [DataContract]
    public class MoveFileFromVaultToVaultResult : FileOperationResult
    {
    }

    [DataContract]
    public class DeleteFileResult : FileOperationResult
    {
    }

    [DataContract]
    public class FileExistsResult : FileOperationResult
    {
        [DataMember]
        public bool Exists { get; set; }
    }

    [DataContract]
    public class GetFileAttributesResult : FileOperationResult
    {
        /// <summary>
        /// System.IO.FileAttributes is a flags enum, so several may be set at once, for example
        /// ReadOnly | Archive.
        /// </summary>
        [DataMember]
        public FileAttributes Attributes { get; set; }

        /// <summary>
        /// A long, so sizes beyond the int range still fit.
        /// </summary>
        [DataMember]
        public long Size { get; set; }

        [DataMember]
        public DateTime LastWriteTime { get; set; }
    }

    [DataContract]
    public class SetFileAttributesResult : FileOperationResult
    {
    }

    [DataContract]
    public class GetFilePermissionsResult : FileOperationResult
    {
        [DataMember]
        public FilePermissionEnum Permission { get; set; }
    }

    [DataContract]
    public class SetFilePermissionsResult : FileOperationResult
    {
    }

    /// <summary>
    /// Derives from OperationResult rather than FileOperationResult because it covers a folder, not
    /// a single file.
    /// </summary>
    [DataContract]
    public class GetFileListResult : OperationResult
    {
        [DataMember]
        public string[] FileNames { get; set; }
    }

    [DataContract]
    public class OpenSessionResult : OperationResult
    {
    }

    [DataContract]
    public class CloseSessionResult : OperationResult
    {
    }

    [DataContract]
    public class KeepAliveResult : OperationResult
    {
    }

    [DataContract]
    public class CommitTransactionResult : OperationResult
    {
        /// <summary>
        /// Lets a caller match each result of a batched commit to the transaction it settled.
        /// </summary>
        [DataMember]
        public string TransactionId { get; set; }
    }

    [DataContract]
    public class RollbackTransactionResult : OperationResult
    {
        [DataMember]
        public string TransactionId { get; set; }
    }
}
