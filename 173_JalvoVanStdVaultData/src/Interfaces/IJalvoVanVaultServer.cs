namespace JalvoVan.Std.Vault.Data.Interfaces
{
    /// <summary>
    /// A vault server and the vault it serves; an empty MachineIP is the vault service of the
    /// calling machine.
    /// </summary>
    public interface IJalvoVanVaultServer
    {
        int VaultId { get; }

        string MachineIP { get; }

        int Port { get; }

        int SSLPort { get; }
    }
}
