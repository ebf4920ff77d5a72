/*
 * Exposes the session contract locally by forwarding OpenSession, CloseSession and KeepAlive to a
 * WCF channel. VaultServicesFactory builds that channel from the client configuration in the
 * constructor. The proxy keeps no session state of its own: definitions and results pass through
 * untouched, and one channel serves every call.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;

using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Enums;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.FaultContracts;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Vault.Client.Wcf
{
    #region VaultSessionOperationServiceProxy
    public class VaultSessionOperationServiceProxy : IVaultSessionOperationService
    {
        /// <summary>
        /// Assigned once by the constructor and shared by all three methods.
        /// </summary>
        IVaultSessionOperationService service;

        #region Constructor
        public VaultSessionOperationServiceProxy(IVaultClientConfiguration configuration)
        {
            service = VaultServicesFactory.CreateSessionOperationService(configuration);
        }
        #endregion

        #region OpenSession
        public OpenSessionResult OpenSession(OpenSessionDefinition definition)
        {
            return service.OpenSession(definition);
        }
        #endregion

        #region CloseSession
        public CloseSessionResult CloseSession(CloseSessionDefinition definition)
        {
            return service.CloseSession(definition);
        }
        #endregion

        #region KeepAlive
        public KeepAliveResult KeepAlive(KeepAliveDefinition definition)
        {
            return service.KeepAlive(definition);
        }
        #endregion
    }
    #endregion
}
