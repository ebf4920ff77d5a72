/*
 * Fetches attributes for every get-attributes definition held at one priority with one batched
 * GetFilesAttributes call and copies the returned array into a list. Null signals that nothing was
 * added at that priority.
 */
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;
using System.Collections.Generic;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal class GetFileAttributesProcessor : BaseJobProcessor 
    {
        internal GetFileAttributesProcessor(IVaultClient vaultClient)
            : base(vaultClient)
        { }

        internal override List<IOperationResult> Execute(int priority)
        {
            if (priorityDefinitionDictionary.ContainsKey(priority)) 
            {
                List<IOperationDefinition> definitionList = priorityDefinitionDictionary[priority];

                // Convert casts with 'as', so any other definition type ends up as a null element
                // instead of raising an error.
                List<GetFileAttributesDefinition> convertList = definitionList.ConvertAll<GetFileAttributesDefinition>(Convert);

                IOperationResult[] results = vaultClient.GetFilesAttributes(convertList.ToArray());

                return new List<IOperationResult>(results);
            }

            return null;
        }

        internal static GetFileAttributesDefinition Convert(IOperationDefinition operationDefinition)
        {
            return operationDefinition as GetFileAttributesDefinition;
        }
    }
}
