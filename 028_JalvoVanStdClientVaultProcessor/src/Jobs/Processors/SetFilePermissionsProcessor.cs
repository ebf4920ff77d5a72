/*
 * Runs the permission step for one priority. It gathers the definitions queued under that priority
 * in the inherited map and casts them to permission definitions. They are then sent as one array
 * to SetLocalFilesPermissions, and the client's results are wrapped in a list.
 */
using System.Collections.Generic;
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal class SetFilePermissionsProcessor : BaseJobProcessor
    {
        internal SetFilePermissionsProcessor(IVaultClient vaultClient) : base(vaultClient)
        {
        }

        internal override List<IOperationResult> Execute(int priority)
        {
            // Without this check the dictionary indexer would throw for a priority that has no
            // entries.
            if (priorityDefinitionDictionary.ContainsKey(priority))
            {
                List<IOperationDefinition> operationDefinitionsPerPriority = priorityDefinitionDictionary[priority];
                List<SetFilePermissionsDefinition> setFilePermissionsDefinitions =
                    operationDefinitionsPerPriority.ConvertAll(Convert);

                IOperationResult[] setFilePermissionsResults = vaultClient.SetLocalFilesPermissions(setFilePermissionsDefinitions.ToArray());
                return new List<IOperationResult>(setFilePermissionsResults);
            }

            // The caller gets null, not an empty list, when this priority has nothing to run.
            return null;
        }

        internal static SetFilePermissionsDefinition Convert(IOperationDefinition operationDefinition)
        {
            // Definitions of other types turn into null entries; they are not filtered out.
            return operationDefinition as SetFilePermissionsDefinition;
        }
    }
}
