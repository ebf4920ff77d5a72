/*
 * Deletes, in one batched DeleteFiles call, every delete definition added at the requested
 * priority and returns the results as a list. A priority with no definitions yields null.
 */
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;
using System.Collections.Generic;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal class DeleteFileProcessor : BaseJobProcessor 
    {
        internal DeleteFileProcessor(IVaultClient vaultClient)
            : base(vaultClient)
        { }

        internal override List<IOperationResult> Execute(int priority) 
        {
            if (priorityDefinitionDictionary.ContainsKey(priority)) 
            {
                List<IOperationDefinition> definitionList =  priorityDefinitionDictionary[priority];

                // Convert's 'as' cast maps a definition of another type to null instead of
                // throwing, and the order from Add is kept.
                List<DeleteFileDefinition> convertList =  definitionList.ConvertAll<DeleteFileDefinition>(Convert);

                IOperationResult[] results = vaultClient.DeleteFiles(convertList.ToArray());
                
                return new List<IOperationResult>(results);
            }

            return null;
        }

        internal static DeleteFileDefinition Convert(IOperationDefinition operationDefinition) 
        {
            return operationDefinition as DeleteFileDefinition;
        }
    }
}
