/*
 * Base for the per-operation processors. It keeps the shared vault client and buckets added
 * definitions by priority, and each subclass's Execute decides how the bucket for one priority is
 * sent to the client.
 */
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Interfaces;
using System.Collections.Generic;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    internal abstract class BaseJobProcessor
    {
        protected IVaultClient vaultClient;
        protected Dictionary<int, List<IOperationDefinition>> priorityDefinitionDictionary = new Dictionary<int, List<IOperationDefinition>>();

        internal BaseJobProcessor(IVaultClient vaultClient)
        {
            this.vaultClient = vaultClient;
        }

        internal void Add(IOperationDefinition operationDefinition)
        {
            // The first definition at a priority creates its list and later ones append to it, so
            // Add order is kept within each priority.
            if (!priorityDefinitionDictionary.ContainsKey(operationDefinition.Priority))
            {
                priorityDefinitionDictionary.Add(operationDefinition.Priority, new List<IOperationDefinition>());
            }

            priorityDefinitionDictionary[operationDefinition.Priority].Add(operationDefinition);
        }

        internal abstract List<IOperationResult> Execute(int priority);
    }
}
