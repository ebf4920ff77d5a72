/*
 * Routes one vault client's operation definitions to a processor per operation code, then collects
 * their results one priority at a time. The constructor builds a fixed table with a separate
 * processor instance for each supported code, and all of them share the same client. Add must run
 * before Process. Add hands each definition to the processor registered for its code, and that
 * processor files it under the definition's priority. Process asks every processor in the table to
 * run what it holds at the given priority and merges the lists they return.
 */
using JalvoVan.Std.Client.VaultProcessor.Jobs.Processors;
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Common.Interfaces.Enums;
using System.Collections.Generic;

namespace JalvoVan.Std.Client.VaultProcessor.Jobs
{
    class JobProcessor
    {
        /// <summary>
        /// Keyed by operation code. Dictionary.Add in the constructor throws on a repeated key, so
        /// each code maps to exactly one processor.
        /// </summary>
        private Dictionary<OperationCodeEnum, BaseJobProcessor> jobsFactory = new Dictionary<OperationCodeEnum, BaseJobProcessor>();
        
        internal JobProcessor(IVaultClient vaultClient)
        {
            jobsFactory.Add(OperationCodeEnum.GetFile, new GetFileProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.CopyFileFromVaultToVault, new CopyFileFromVaultToVaultProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.DeleteFile, new DeleteFileProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.MoveFileFromVaultToVault, new MoveFileFromVaultToVaultProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.PutFile, new PutFileProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.CommitTransaction, new CommitTransactionProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.RollbackTransaction, new RollbackTransactionProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.IsFileExist, new FileExistsProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.GetFileAttributes, new GetFileAttributesProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.GetFilePermissions, new GetFilePermissionsProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.KeepAlive,new KeepAliveProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.SetFileAttributes,new SetFileAttributesProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.SetFilePermissions,new SetFilePermissionsProcessor(vaultClient));
            jobsFactory.Add(OperationCodeEnum.GetFileList, new GetFileListProcessor(vaultClient));
        }

        internal void Add(IOperationDefinition operationDefinition)
        {
            // A definition whose code has no registered processor is logged and dropped, so
            // Process later returns no result for it.
            if (jobsFactory.ContainsKey(operationDefinition.OperationCode))
            {
                jobsFactory[operationDefinition.OperationCode].Add(operationDefinition);
            }
            else
            {
                SystemLogger.WriteError("Cannot proccess operation - " + operationDefinition.OperationCode);
            }
        }

        internal List<IOperationResult> Process(int priority) 
        {
            List<IOperationResult> results = new List<IOperationResult>();
            
            foreach (BaseJobProcessor jobProcess in jobsFactory.Values)
            {
                // A processor returns null when it holds nothing at this priority. Those nulls are
                // skipped, so the merged list holds only real results.
                List<IOperationResult> currentResults = jobProcess.Execute(priority);
                if (currentResults != null) 
                {
                    results.AddRange(currentResults);
                }
            }
            return results;
        }
    }
}
