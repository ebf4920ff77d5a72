/*
 * Offers committing and rolling back vault transactions in batches. Each array of definitions goes
 * unchanged to one VaultTransactionOperations object, and its result array comes back as is.
 */
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Services;
using System.ServiceModel.Channels;

namespace JalvoVan.Std.Vault.Server.Wcf
{
    public class VaultTransactionOperationService :
         IVaultTransactionOperationService
    {
        /// <summary>
        /// Shared by both methods; neither checks its array for null or emptiness before passing it
        /// on.
        /// </summary>
        private readonly VaultTransactionOperations vaultTransactions = new VaultTransactionOperations();

        public CommitTransactionResult[] CommitTransactions(CommitTransactionDefinition[] definitions)
        {
            return vaultTransactions.CommitTransactions(definitions);
        }

        public RollbackTransactionResult[] RollbackTransactions(RollbackTransactionDefinition[] definitions)
        {
            return vaultTransactions.RollbackTransactions(definitions);
        }

    }
}
