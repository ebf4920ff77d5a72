/*
 * Runs the rollback step of a job for one priority. It pulls the definitions stored under that
 * priority in the inherited map, narrows them to rollback definitions, and hands the whole batch
 * to RollbackTransactions. The client's results are returned in a new list.
 */
using System.Collections.Generic;
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal class RollbackTransactionProcessor : BaseJobProcessor
    {
        internal RollbackTransactionProcessor(IVaultClient vaultClient) : base(vaultClient)
        {
        }

        internal override List<IOperationResult> Execute(int priority)
        {
            if (priorityDefinitionDictionary.ContainsKey(priority))
            {
                List<IOperationDefinition> operationDefinitionsPerPriority = priorityDefinitionDictionary[priority];
                // ConvertAll keeps the count and order, so the nth result lines up with the nth
                // queued definition only if the client returns one result per input.
                List<RollbackTransactionDefinition> rollbackTransactionDefinitions =
                    operationDefinitionsPerPriority.ConvertAll(Convert);

                IOperationResult[] rollbackTransactionResults = vaultClient.RollbackTransactions(rollbackTransactionDefinitions.ToArray());
                List<IOperationResult> rollbackTransactionResultsList =
                    new List<IOperationResult>(rollbackTransactionResults);
                return rollbackTransactionResultsList;
            }

            // A priority with no queued rollbacks yields null, not an empty list.
            return null;
        }

        internal static RollbackTransactionDefinition Convert(IOperationDefinition operationDefinition)
        {
            // A definition of another type becomes null instead of raising an error.
            return operationDefinition as RollbackTransactionDefinition;
        }
    }
}
