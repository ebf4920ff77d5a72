/*
 * Runs operations for one or more vault clients in ascending priority order and stops after the
 * first priority that produces an error. Each Add creates a new JobProcessor for the given client,
 * loads the collection into it and records each priority in a list shared by all clients. Process
 * then runs every client's JobProcessor for each priority in turn and gathers all results into one
 * collection.
 */
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Interfaces;
using System.Collections.Generic;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs.Processors
{
    class JobProcessors
    {
        List<int> priorities = new List<int>();
        List<JobProcessor> jobProcessors = new List<JobProcessor>();

        internal void Add(IVaultClient vaultClient, IOperationDefinitionsCollection operationDefinitionCollection) 
        {
            JobProcessor jobProcessor = new JobProcessor(vaultClient);
            
            jobProcessors.Add(jobProcessor);

            foreach (IOperationDefinition operationDefinition in operationDefinitionCollection) 
            {
                if (!priorities.Contains(operationDefinition.Priority)) 
                {
                    priorities.Add(operationDefinition.Priority);
                }

                jobProcessor.Add(operationDefinition);
            }
        }

        internal IOperationResultsCollection Process() 
        {
            // Sorting ascending runs lower numbers first. Priorities added as 5, 1, 3 run in the
            // order 1, 3, 5.
            priorities.Sort();

            bool hasError = false;

            List<IOperationResult> resultsList = new List<IOperationResult>();
            foreach (int priority in priorities) 
            {
                foreach (JobProcessor jobProcessor in jobProcessors) 
                {
                    List<IOperationResult> jobResultsList = jobProcessor.Process(priority);
                    if (jobResultsList != null) 
                    {
                        resultsList.AddRange(jobResultsList);
                        foreach (IOperationResult result in jobResultsList) 
                        {
                            if (result.Status == Vault.Common.Interfaces.Enums.OperationStatusEnum.Error) 
                            {
                                hasError = true;
                                // This break only leaves the scan of the current result list, so
                                // the remaining job processors at this priority still run.
                                break;
                            }
                        }
                    }
                }

                // This check comes after the whole priority has run. If an error appears at
                // priority 3, priority 5 never runs and has no results.
                if (hasError) 
                {
                    break;
                }
            }

            return new OperationResultsCollection(resultsList.ToArray());
        }        
    }
}
