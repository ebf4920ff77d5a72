/*
 * Finishes vault transactions whose files were put into a pending folder for each transaction. A
 * commit moves each pending file to the same relative path under the vault root and then deletes
 * the folder; a rollback only deletes the folder. Both batch calls hand each definition to
 * VaultHelper.Execute. PendingDirectory is their shared check that the folder exists, so an
 * unknown or already finished transaction id throws DirectoryNotFoundException inside the
 * callback.
 */
using System.IO;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Services.FileOperations;
using JalvoVan.Std.Vault.Services.Utilities;

namespace JalvoVan.Std.Vault.Services
{
    /// <summary>
    /// Files put within a transaction wait in the transaction's folder: commit moves them into
    /// their vaults, rollback drops them.
    /// </summary>
    public class VaultTransactionOperations : IVaultTransactionOperationService
    {
        public CommitTransactionResult[] CommitTransactions(CommitTransactionDefinition[] definitions)
        {
            return VaultHelper.Execute<CommitTransactionDefinition, CommitTransactionResult>(definitions, (definition, result) =>
            {
                result.TransactionId = definition.TransactionId;
                // Resolving the folder first makes a missing transaction fail before any file is
                // moved.
                string transactionDirectory = PendingDirectory(definition.TransactionId);
                // AllDirectories takes files in subfolders too, so the layout below the
                // transaction folder is each file's path relative to the vault root.
                foreach (string pending in Directory.GetFiles(transactionDirectory, "*", SearchOption.AllDirectories))
                {
                    // The +1 skips the separator after the transaction folder, e.g. folder
                    // C:\tx\42 (8 characters) and pending file C:\tx\42\1\a.dat give 1\a.dat,
                    // which is combined under VaultRoot.
                    string target = Path.Combine(HostConfiguration.VaultRoot, pending.Substring(transactionDirectory.Length + 1));
                    VaultHelper.CreateDirectoryFor(target);
                    // File.Move throws when the target exists, so an earlier file at that path is
                    // deleted first; File.Delete does nothing when the target is absent.
                    File.Delete(target);
                    File.Move(pending, target);
                }
                // Recursive delete also removes the emptied subfolders; if a move threw, this line
                // is not reached and the remaining pending files stay.
                Directory.Delete(transactionDirectory, true);
            });
        }

        public RollbackTransactionResult[] RollbackTransactions(RollbackTransactionDefinition[] definitions)
        {
            return VaultHelper.Execute<RollbackTransactionDefinition, RollbackTransactionResult>(definitions, (definition, result) =>
            {
                result.TransactionId = definition.TransactionId;
                // Drops the pending files without moving any.
                Directory.Delete(PendingDirectory(definition.TransactionId), true);
            });
        }

        private static string PendingDirectory(string transactionId)
        {
            string transactionDirectory = VaultHelper.GetTransactionDirectory(transactionId);
            if (!Directory.Exists(transactionDirectory))
            {
                throw new DirectoryNotFoundException("No pending files for transaction " + transactionId);
            }
            return transactionDirectory;
        }
    }
}
