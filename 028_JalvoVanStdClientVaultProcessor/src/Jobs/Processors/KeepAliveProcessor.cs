/*
 * Unlike the batched processors, this one sends each keep-alive definition held at one priority to
 * the vault client separately. It collects the results in the same order, and returns null when
 * that priority has no entries.
 */
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;
using System.Collections.Generic;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal class KeepAliveProcessor : BaseJobProcessor 
    {
        internal KeepAliveProcessor(IVaultClient vaultClient)
            : base(vaultClient)
        { }
        internal override List<IOperationResult> Execute(int priority)
        {
            if (priorityDefinitionDictionary.ContainsKey(priority))
            {
                List<IOperationDefinition> definitionList = priorityDefinitionDictionary[priority];

                List<KeepAliveDefinition> convertList = definitionList.ConvertAll<KeepAliveDefinition>(Convert);
                
                List<IOperationResult> resultList = new List<IOperationResult>();

                // One KeepAlive call per definition, so a priority with three definitions makes
                // three client calls and returns three results. Convert's 'as' cast can pass a
                // null definition here.
                foreach (KeepAliveDefinition keepAliveDefinition in convertList) 
                {
                    IOperationResult result = vaultClient.KeepAlive(keepAliveDefinition);
                    resultList.Add(result);
                }
                
                return resultList;
            }

            return null;
        }

        internal static KeepAliveDefinition Convert(IOperationDefinition operationDefinition)
        {
            return operationDefinition as KeepAliveDefinition;
        }
    }
}
