/*
 * Runs the attribute-setting step for one priority. It takes the definitions queued under that
 * priority in the inherited map, casts them to attribute definitions, and applies them through one
 * SetFilesAttributes call on the vault client, returning its results as a list.
 */
using System.Collections.Generic;
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal class SetFileAttributesProcessor : BaseJobProcessor
    {
        internal SetFileAttributesProcessor(IVaultClient vaultClient) : base(vaultClient)
        {
        }

        internal override List<IOperationResult> Execute(int priority)
        {
            // The key check keeps the indexer from throwing KeyNotFoundException for a priority
            // that was never filled.
            if (priorityDefinitionDictionary.ContainsKey(priority))
            {
                List<IOperationDefinition> operationDefinitionsPerPriority = priorityDefinitionDictionary[priority];
                List<SetFileAttributesDefinition> setFileAttributesDefinitions =
                    operationDefinitionsPerPriority.ConvertAll(Convert);

                IOperationResult[] setFileAttributesResults = vaultClient.SetFilesAttributes(setFileAttributesDefinitions.ToArray());
                return new List<IOperationResult>(setFileAttributesResults);
            }

            return null;
        }

        internal static SetFileAttributesDefinition Convert(IOperationDefinition operationDefinition)
        {
            // The as cast passes null through for a mismatched definition type, so mixed lists
            // reach the client with null gaps.
            return operationDefinition as SetFileAttributesDefinition;
        }
    }
}
