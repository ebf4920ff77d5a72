using System.Collections.Specialized;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.Vault.Services.Utilities
{
    public static class DatabaseReplicationsHelper
    {
        /// <summary>
        /// The ids of the database replicas whose vaults this server holds: the comma separated
        /// value "replicaIds" of the system configuration set jalvovan.std.vault.config.
        /// </summary>
        public static StringCollection GetReplicaIdsFromSystemConfiguration()
        {
            StringCollection replicaIds = new StringCollection();
            string value = Configuration.Create()["jalvovan.std.vault.config", "replicaIds"] as string;
            foreach (string replicaId in (value ?? string.Empty).Split(','))
            {
                if (replicaId.Trim().Length > 0)
                {
                    replicaIds.Add(replicaId.Trim());
                }
            }
            return replicaIds;
        }
    }
}
