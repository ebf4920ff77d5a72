/*
 * Sends every commit-transaction definition held at one priority to the vault client in a single
 * batched call. It returns the client's results as a list, or null when nothing was added at that
 * priority.
 */
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;
using System.Collections.Generic;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal class CommitTransactionProcessor : BaseJobProcessor 
    {
        internal CommitTransactionProcessor(IVaultClient vaultClient)
            : base(vaultClient)
        { }

        internal override List<IOperationResult> Execute(int priority)
        {
            if (priorityDefinitionDictionary.ContainsKey(priority)) 
            {
                List<IOperationDefinition> definitionList = priorityDefinitionDictionary[priority];

                // Convert uses an 'as' cast, so a definition of any other type becomes null in the
                // array instead of throwing.
                List<CommitTransactionDefinition> convertList = definitionList.ConvertAll<CommitTransactionDefinition>(Convert);

                IOperationResult[] results = vaultClient.CommitTransactions(convertList.ToArray());

                return new List<IOperationResult>(results);
            }

            return null;
        }

        internal static CommitTransactionDefinition Convert(IOperationDefinition operationDefinition)
        {
            return operationDefinition as CommitTransactionDefinition;
        }
    }
}
