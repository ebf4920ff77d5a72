namespace JalvoVan.Std.Vault.Common.Contracts.DataContracts.Enums
{
    /// <summary>
    /// What may be done with a vault file: Read for a read-only file, ReadWrite otherwise.
    /// </summary>
    public enum FilePermissionEnum
    {
        None,
        Read,
        ReadWrite
    }
}
