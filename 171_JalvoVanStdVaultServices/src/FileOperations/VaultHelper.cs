using System;
using System.IO;
using JalvoVan.Std.Vault.Common;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Interfaces.Enums;
using JalvoVan.Std.Vault.Services.Utilities;

namespace JalvoVan.Std.Vault.Services.FileOperations
{
    /// <summary>
    /// Maps vault ids and file names to the folders of the vault root, and runs batches of
    /// definitions into results.
    /// </summary>
    public static class VaultHelper
    {
        private const string TransactionsFolder = ".transactions";

        /// <summary>
        /// True when the vault's folder exists under this server's vault root, which serves every
        /// database replica of the server.
        /// </summary>
        public static bool IsLocalVault(string replicaId, int vaultId)
        {
            bool isLocal = Directory.Exists(GetVaultDirectory(vaultId));
            SystemLogger.WriteDebug("Vault {0} of database {1} is local: {2}", vaultId, replicaId, isLocal);
            return isLocal;
        }

        internal static string GetVaultDirectory(int vaultId)
        {
            return Path.Combine(HostConfiguration.VaultRoot, vaultId.ToString());
        }

        internal static string GetFilePath(int vaultId, string fileName)
        {
            return Path.Combine(GetVaultDirectory(vaultId), fileName);
        }

        /// <summary>
        /// Within a transaction a file is written under the transaction's folder until it is
        /// committed.
        /// </summary>
        internal static string GetFilePath(int vaultId, string fileName, string transactionId)
        {
            if (string.IsNullOrEmpty(transactionId))
            {
                return GetFilePath(vaultId, fileName);
            }
            return Path.Combine(GetTransactionDirectory(transactionId), vaultId.ToString(), fileName);
        }

        internal static string GetTransactionDirectory(string transactionId)
        {
            return Path.Combine(HostConfiguration.VaultRoot, TransactionsFolder, transactionId);
        }

        internal static void CreateDirectoryFor(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        }

        internal static void CheckSession(string token)
        {
            if (!VaultSessionOperations.IsSessionOpen(token))
            {
                throw new InvalidOperationException("No open vault session for token " + token);
            }
        }

        /// <summary>
        /// One result per definition: an operation that throws gives an Error result with the
        /// exception's message and does not stop the others.
        /// </summary>
        internal static TResult[] Execute<TDefinition, TResult>(TDefinition[] definitions, Action<TDefinition, TResult> operation)
            where TDefinition : OperationDefinition
            where TResult : OperationResult, new()
        {
            TResult[] results = new TResult[definitions.Length];
            for (int i = 0; i < definitions.Length; i++)
            {
                TDefinition definition = definitions[i];
                TResult result = new TResult();
                FileOperationDefinition fileDefinition = definition as FileOperationDefinition;
                FileOperationResult fileResult = result as FileOperationResult;
                if (fileDefinition != null && fileResult != null)
                {
                    fileResult.VaultId = fileDefinition.VaultId;
                    fileResult.FileName = fileDefinition.FileName;
                }
                try
                {
                    CheckSession(definition.Token);
                    operation(definition, result);
                    result.Status = OperationStatusEnum.Success;
                }
                catch (Exception e)
                {
                    SystemLogger.WriteError("{0} failed: {1}", typeof(TDefinition).Name, e.Message);
                    result.Status = OperationStatusEnum.Error;
                    result.Message = e.Message;
                }
                results[i] = result;
            }
            return results;
        }
    }
}
