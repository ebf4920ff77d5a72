/*
 * Holds a vault object id together with a directory path. Both are fixed at construction and
 * exposed read-only, with no validation of either.
 */
namespace JalvoVan.Std.Vault.Tickets.Mapping
{
    public class MirroredVault
    {
        private readonly int vaultObjectId;
        private readonly string directory;

        public MirroredVault(int vaultObjectId, string directory)
        {
            this.vaultObjectId = vaultObjectId;
            this.directory = directory;
        }

        public int VaultObjectId
        {
            get { return vaultObjectId; }
        }

        public string Directory
        {
            get { return directory; }
        }
    }
}
