/*
 * Streams one file per call into or out of the vault folders. Both methods check the session
 * before touching any file. Check and Fault turn failures into a FaultException<VaultFault> that
 * is logged and carries the message and the file name.
 */
using System;
using System.IO;
using System.ServiceModel;
using JalvoVan.Std.Vault.Common;
using JalvoVan.Std.Vault.Common.Contracts.FaultContracts;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Services.FileOperations;

namespace JalvoVan.Std.Vault.Services
{
    /// <summary>
    /// Streams single files out of and into the vault folders; a transfer that cannot be served
    /// ends in a VaultFault.
    /// </summary>
    public class VaultFileTransferOperations : IVaultFileTransferOperationService
    {
        public DownloadFileResult DownloadFile(DownloadFileDefinition definition)
        {
            string path = VaultHelper.GetFilePath(definition.VaultId, definition.FileName);
            Check(definition.Token, definition.FileName);
            if (!File.Exists(path))
            {
                throw Fault("Vault file not found: " + definition.FileName, definition.FileName);
            }
            // The stream is not disposed here; it passes open into the result, together with its
            // Length.
            FileStream stream = File.OpenRead(path);
            return new DownloadFileResult { Length = stream.Length, FileStream = stream };
        }

        public UploadFileResult UploadFile(UploadFileDefinition definition)
        {
            string path = VaultHelper.GetFilePath(definition.VaultId, definition.FileName, definition.TransactionId);
            Check(definition.Token, definition.FileName);
            try
            {
                VaultHelper.CreateDirectoryFor(path);
                // File.Create truncates an existing file, so an upload replaces any earlier file
                // of that name.
                using (FileStream file = File.Create(path))
                {
                    // The reported Length is the size of the file after the whole incoming stream
                    // has been copied.
                    definition.FileStream.CopyTo(file);
                    return new UploadFileResult { Length = file.Length };
                }
            }
            catch (IOException e)
            {
                // Only IOException is turned into a VaultFault; other exceptions propagate as they
                // are.
                throw Fault(e.Message, definition.FileName);
            }
        }

        /// <summary>
        /// Converts the InvalidOperationException thrown for an unknown or expired session into a
        /// fault. Because the check goes through IsSessionOpen, it also refreshes the session's
        /// last-use time.
        /// </summary>
        private static void Check(string token, string fileName)
        {
            try
            {
                VaultHelper.CheckSession(token);
            }
            catch (InvalidOperationException e)
            {
                throw Fault(e.Message, fileName);
            }
        }

        private static FaultException<VaultFault> Fault(string message, string fileName)
        {
            SystemLogger.WriteError("File transfer failed: {0}", message);
            // The message is used both as the fault's detail and as its reason text.
            return new FaultException<VaultFault>(new VaultFault { Message = message, FileName = fileName }, message);
        }
    }
}
