namespace JalvoVan.Std.Vault.Common.Interfaces.Enums
{
    /// <summary>
    /// The operation a definition asks for; the vault processor routes each code to its processor.
    /// </summary>
    public enum OperationCodeEnum
    {
        GetFile,
        PutFile,
        CopyFileFromVaultToVault,
        MoveFileFromVaultToVault,
        DeleteFile,
        CommitTransaction,
        RollbackTransaction,
        IsFileExist,
        GetFileAttributes,
        SetFileAttributes,
        GetFilePermissions,
        SetFilePermissions,
        KeepAlive,
        GetFileList,
        OpenSession,
        CloseSession
    }

    public enum OperationStatusEnum
    {
        Success,
        Error
    }
}
