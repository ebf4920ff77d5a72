using System.IO;
using System.Runtime.Serialization;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Common.Interfaces.Enums;

namespace JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions
{
    /// <summary>
    /// Base of every operation definition: the session token, the vault addressed and the priority
    /// the vault processor runs it at (the priority is not sent to the server).
    /// </summary>
    [DataContract]
    public abstract class OperationDefinition : IOperationDefinition
    {
        public abstract OperationCodeEnum OperationCode { get; }

        public int Priority { get; set; }

        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public int VaultId { get; set; }
    }

    /// <summary>
    /// A file of a vault: FileName is its path relative to the vault folder. With a TransactionId a
    /// put is kept pending until that transaction is committed.
    /// </summary>
    [DataContract]
    public abstract class FileOperationDefinition : OperationDefinition
    {
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string TransactionId { get; set; }
    }

    /// <summary>
    /// LocalFilePath is the file on the calling machine that is stored into the vault.
    /// </summary>
    [DataContract]
    public class PutFileDefinition : FileOperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.PutFile; } }

        [DataMember]
        public string LocalFilePath { get; set; }
    }

    /// <summary>
    /// LocalFilePath is where the vault file is written on the calling machine.
    /// </summary>
    [DataContract]
    public class GetFileDefinition : FileOperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.GetFile; } }

        [DataMember]
        public string LocalFilePath { get; set; }
    }

    [DataContract]
    public class CopyFileFromVaultToVaultDefinition : FileOperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.CopyFileFromVaultToVault; } }

        [DataMember]
        public int TargetVaultId { get; set; }

        [DataMember]
        public string TargetFileName { get; set; }
    }

    [DataContract]
    public class MoveFileFromVaultToVaultDefinition : FileOperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.MoveFileFromVaultToVault; } }

        [DataMember]
        public int TargetVaultId { get; set; }

        [DataMember]
        public string TargetFileName { get; set; }
    }

    [DataContract]
    public class DeleteFileDefinition : FileOperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.DeleteFile; } }
    }

    [DataContract]
    public class FileExistsDefinition : FileOperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.IsFileExist; } }
    }

    [DataContract]
    public class GetFileAttributesDefinition : FileOperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.GetFileAttributes; } }
    }

    [DataContract]
    public class SetFileAttributesDefinition : FileOperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.SetFileAttributes; } }

        [DataMember]
        public FileAttributes Attributes { get; set; }
    }

    [DataContract]
    public class GetFilePermissionsDefinition : FileOperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.GetFilePermissions; } }
    }

    [DataContract]
    public class SetFilePermissionsDefinition : FileOperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.SetFilePermissions; } }

        [DataMember]
        public Enums.FilePermissionEnum Permission { get; set; }
    }

    /// <summary>
    /// Lists the files of a vault folder (Directory relative to the vault, empty for its root).
    /// </summary>
    [DataContract]
    public class GetFileListDefinition : OperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.GetFileList; } }

        [DataMember]
        public string Directory { get; set; }
    }

    /// <summary>
    /// Ticket is the token encrypted with the vault's common public key; the server opens the session
    /// only when its private key decrypts it back to the token.
    /// </summary>
    [DataContract]
    public class OpenSessionDefinition : OperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.OpenSession; } }

        [DataMember]
        public string Ticket { get; set; }
    }

    [DataContract]
    public class CloseSessionDefinition : OperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.CloseSession; } }
    }

    [DataContract]
    public class KeepAliveDefinition : OperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.KeepAlive; } }
    }

    [DataContract]
    public class CommitTransactionDefinition : OperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.CommitTransaction; } }

        [DataMember]
        public string TransactionId { get; set; }
    }

    [DataContract]
    public class RollbackTransactionDefinition : OperationDefinition
    {
        public override OperationCodeEnum OperationCode { get { return OperationCodeEnum.RollbackTransaction; } }

        [DataMember]
        public string TransactionId { get; set; }
    }
}
