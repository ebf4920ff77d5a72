/*
 * Requests file lists for all get-file-list definitions filed at one priority in a single
 * GetFileLists call and returns the results as a list. It returns null when the priority has none.
 */
using System.Collections.Generic;
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal class GetFileListProcessor : BaseJobProcessor
    {
        internal GetFileListProcessor(IVaultClient vaultClient) : base(vaultClient) { }
        internal override List<IOperationResult> Execute(int priority)
        {
            if (priorityDefinitionDictionary.ContainsKey(priority))
            {
                var definitionList = priorityDefinitionDictionary[priority];
                // The element type GetFileListDefinition is inferred from Convert, whose 'as' cast
                // yields null for other types.
                var convertList = definitionList.ConvertAll(Convert);
                var results = vaultClient.GetFileLists(convertList.ToArray());
                return new List<IOperationResult>(results);
            }
            return null;
        }

        internal static GetFileListDefinition Convert(IOperationDefinition operationDefinition) { return operationDefinition as GetFileListDefinition; }
    }
}
