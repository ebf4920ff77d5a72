/*
 * Offers opening, closing and keeping alive a vault session as a service. Each call forwards its
 * single definition to one VaultSessionOperations object. This class enforces no order between the
 * three calls, so any such rule lies in that object.
 */
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Services;
using System.ServiceModel.Channels;

namespace JalvoVan.Std.Vault.Server.Wcf
{
    public class VaultSessionOperationService :
         IVaultSessionOperationService
    {
        /// <summary>
        /// Created once per service object and used by all three methods.
        /// </summary>
        private readonly VaultSessionOperations vaultSessionOperations = new VaultSessionOperations();

        public OpenSessionResult OpenSession(OpenSessionDefinition definition)
        {
            return vaultSessionOperations.OpenSession(definition);
        }

        public CloseSessionResult CloseSession(CloseSessionDefinition definition)
        {
            return vaultSessionOperations.CloseSession(definition);
        }

        public KeepAliveResult KeepAlive(KeepAliveDefinition definition)
        {
            return vaultSessionOperations.KeepAlive(definition);
        }

    }
}
