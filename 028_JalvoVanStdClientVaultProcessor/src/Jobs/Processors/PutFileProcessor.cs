/*
 * Runs the upload step of a job for one priority. It takes the operation definitions grouped under
 * that priority in the inherited map, casts each one to an upload definition, and sends them all
 * to the vault client in one UploadFiles call.
 */
using System.Collections.Generic;
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal class PutFileProcessor : BaseJobProcessor
    {
        internal PutFileProcessor(IVaultClient vaultClient) : base(vaultClient)
        {
        }

        internal override List<IOperationResult> Execute(int priority)
        {
            if (priorityDefinitionDictionary.ContainsKey(priority))
            {
                List<IOperationDefinition> operationDefinitionsPerPriority = priorityDefinitionDictionary[priority];
                List<PutFileDefinition> putFileDefinitions = operationDefinitionsPerPriority.ConvertAll(Convert);

                IOperationResult[] putFileResults = vaultClient.UploadFiles(putFileDefinitions.ToArray());
                return new List<IOperationResult>(putFileResults);
            }

            // There is no empty list here: when nothing is queued at this priority, the result is
            // null.
            return null;
        }

        internal static PutFileDefinition Convert(IOperationDefinition operationDefinition)
        {
            // The as cast gives null for a definition of any other type. That null stays in the
            // array sent to UploadFiles and is not dropped.
            return operationDefinition as PutFileDefinition;
        }
    }
}
