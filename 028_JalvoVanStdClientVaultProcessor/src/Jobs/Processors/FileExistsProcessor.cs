/*
 * Checks existence for every file-exists definition filed under one priority through a single
 * IsFilesExist call and returns the client's results as a list. It returns null when that priority
 * has no entries, so JobProcessor adds nothing for it.
 */
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;
using System.Collections.Generic;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal class FileExistsProcessor : BaseJobProcessor 
    {
        internal FileExistsProcessor(IVaultClient vaultClient)
            : base(vaultClient)
        { }

        internal override List<IOperationResult> Execute(int priority)
        {
            if (priorityDefinitionDictionary.ContainsKey(priority)) 
            {
                List<IOperationDefinition> definitionList = priorityDefinitionDictionary[priority];

                // A definition that is not a FileExistsDefinition becomes null through Convert's
                // 'as' cast.
                List<FileExistsDefinition> convertList = definitionList.ConvertAll<FileExistsDefinition>(Convert);

                IOperationResult[] results = vaultClient.IsFilesExist(convertList.ToArray());

                return new List<IOperationResult>(results);
            }

            return null;
        }

        internal static FileExistsDefinition Convert(IOperationDefinition operationDefinition)
        {
            return operationDefinition as FileExistsDefinition;
        }
    }
}
