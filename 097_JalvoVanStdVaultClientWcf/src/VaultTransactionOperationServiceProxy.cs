/*
 * Forwards batches of commit and rollback definitions to the transaction service over a WCF
 * channel, returning the service's result arrays unchanged. VaultServicesFactory creates that
 * channel when the proxy is constructed. No checking or local transaction handling happens here,
 * and every call shares the one channel.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;

using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.FaultContracts;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Vault.Client.Wcf
{
    #region VaultTransactionOperationServiceProxy
    public class VaultTransactionOperationServiceProxy : IVaultTransactionOperationService
    {
        IVaultTransactionOperationService service;

        #region Constructor
        public VaultTransactionOperationServiceProxy(IVaultClientConfiguration configuration)
        {
            service = VaultServicesFactory.CreateTransactionOperationService(configuration);
        }
        #endregion

        #region CommitTransactions
        /// <summary>
        /// Exceptions and faults from the channel propagate straight to the caller.
        /// </summary>
        public CommitTransactionResult[] CommitTransactions(CommitTransactionDefinition[] definitions)
        {
            return service.CommitTransactions(definitions);
        }
        #endregion

        #region RollbackTransactions
        public RollbackTransactionResult[] RollbackTransactions(RollbackTransactionDefinition[] definitions)
        {
            return service.RollbackTransactions(definitions);
        }
        #endregion
    }
    #endregion
}
