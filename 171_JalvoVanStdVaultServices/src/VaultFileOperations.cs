/*
 * Carries out the vault's file operations on this machine's vault folders. Each public method
 * hands its batch to VaultHelper.Execute with a lambda that handles one definition. Execute checks
 * the session and fills VaultId and FileName on file results. It turns any exception into an Error
 * result for that definition only and goes on with the rest. In this class only PutFiles writes
 * into a transaction folder when the definition names one; every other operation uses the
 * committed vault folder. ExistingFile makes a missing source file that definition's error.
 */
using System.Collections.Generic;
using System.IO;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Enums;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Services.FileOperations;

namespace JalvoVan.Std.Vault.Services
{
    /// <summary>
    /// The vault's file operations on the vault folders of this machine. Put and get copy between
    /// the vault and a path this machine sees (the local vault client's files); every definition
    /// needs an open session.
    /// </summary>
    public class VaultFileOperations : IVaultFileOperationService
    {
        public PutFileResult[] PutFiles(PutFileDefinition[] definitions)
        {
            return VaultHelper.Execute<PutFileDefinition, PutFileResult>(definitions, (definition, result) =>
            {
                // With a TransactionId the file goes under
                // ".transactions/<transactionId>/<vaultId>/". FilesExist and GetFiles do not see
                // it there, because they look only in the committed vault folder.
                string path = VaultHelper.GetFilePath(definition.VaultId, definition.FileName, definition.TransactionId);
                VaultHelper.CreateDirectoryFor(path);
                // With overwrite set to true, putting the same name again replaces the vault copy.
                // LocalFilePath is read as a path on this server machine.
                File.Copy(definition.LocalFilePath, path, true);
            });
        }

        public GetFileResult[] GetFiles(GetFileDefinition[] definitions)
        {
            return VaultHelper.Execute<GetFileDefinition, GetFileResult>(definitions, (definition, result) =>
            {
                // The local target folder is created first, and File.Copy overwrites a file
                // already at LocalFilePath.
                VaultHelper.CreateDirectoryFor(definition.LocalFilePath);
                File.Copy(ExistingFile(definition), definition.LocalFilePath, true);
                result.LocalFilePath = definition.LocalFilePath;
            });
        }

        public CopyFileFromVaultToVaultResult[] CopyFilesFromVaultToVault(CopyFileFromVaultToVaultDefinition[] definitions)
        {
            return VaultHelper.Execute<CopyFileFromVaultToVaultDefinition, CopyFileFromVaultToVaultResult>(definitions, (definition, result) =>
            {
                // A null TargetFileName keeps the source's name. CreateDirectoryFor creates any
                // missing folders, including the target vault's own folder.
                string target = VaultHelper.GetFilePath(definition.TargetVaultId, definition.TargetFileName ?? definition.FileName);
                VaultHelper.CreateDirectoryFor(target);
                File.Copy(ExistingFile(definition), target, true);
            });
        }

        public MoveFileFromVaultToVaultResult[] MoveFilesFromVaultToVault(MoveFileFromVaultToVaultDefinition[] definitions)
        {
            return VaultHelper.Execute<MoveFileFromVaultToVaultDefinition, MoveFileFromVaultToVaultResult>(definitions, (definition, result) =>
            {
                // The source is resolved first, so a missing source fails before anything at the
                // target is touched.
                string source = ExistingFile(definition);
                string target = VaultHelper.GetFilePath(definition.TargetVaultId, definition.TargetFileName ?? definition.FileName);
                VaultHelper.CreateDirectoryFor(target);
                // File.Move cannot replace an existing file, so any file at the target is deleted
                // first. File.Delete does nothing when the target is absent.
                File.Delete(target);
                File.Move(source, target);
            });
        }

        public DeleteFileResult[] DeleteFiles(DeleteFileDefinition[] definitions)
        {
            return VaultHelper.Execute<DeleteFileDefinition, DeleteFileResult>(definitions, (definition, result) =>
            {
                // Because of ExistingFile, deleting a file that is not there gives an Error result
                // rather than a silent success.
                File.Delete(ExistingFile(definition));
            });
        }

        public FileExistsResult[] FilesExist(FileExistsDefinition[] definitions)
        {
            return VaultHelper.Execute<FileExistsDefinition, FileExistsResult>(definitions, (definition, result) =>
            {
                // ExistingFile is not used here, so a missing file gives a Success result with
                // Exists false.
                result.Exists = File.Exists(VaultHelper.GetFilePath(definition.VaultId, definition.FileName));
            });
        }

        public GetFileAttributesResult[] GetFilesAttributes(GetFileAttributesDefinition[] definitions)
        {
            return VaultHelper.Execute<GetFileAttributesDefinition, GetFileAttributesResult>(definitions, (definition, result) =>
            {
                FileInfo file = new FileInfo(ExistingFile(definition));
                result.Attributes = file.Attributes;
                result.Size = file.Length;
                // The time is given in UTC, so the result does not depend on the server's time
                // zone.
                result.LastWriteTime = file.LastWriteTimeUtc;
            });
        }

        public SetFileAttributesResult[] SetFilesAttributes(SetFileAttributesDefinition[] definitions)
        {
            return VaultHelper.Execute<SetFileAttributesDefinition, SetFileAttributesResult>(definitions, (definition, result) =>
            {
                File.SetAttributes(ExistingFile(definition), definition.Attributes);
            });
        }

        public GetFilePermissionsResult[] GetFilesPermissions(GetFilePermissionsDefinition[] definitions)
        {
            return VaultHelper.Execute<GetFilePermissionsDefinition, GetFilePermissionsResult>(definitions, (definition, result) =>
            {
                // The permission comes from the ReadOnly attribute alone: set gives Read, and
                // clear gives ReadWrite.
                bool readOnly = (File.GetAttributes(ExistingFile(definition)) & FileAttributes.ReadOnly) != 0;
                result.Permission = readOnly ? FilePermissionEnum.Read : FilePermissionEnum.ReadWrite;
            });
        }

        public SetFilePermissionsResult[] SetFilesPermissions(SetFilePermissionsDefinition[] definitions)
        {
            return VaultHelper.Execute<SetFilePermissionsDefinition, SetFilePermissionsResult>(definitions, (definition, result) =>
            {
                string path = ExistingFile(definition);
                // ReadOnly is cleared first and then set again unless ReadWrite was asked for. For
                // example, Archive|ReadOnly with ReadWrite becomes Archive. Any other permission
                // value makes the file read-only.
                FileAttributes attributes = File.GetAttributes(path) & ~FileAttributes.ReadOnly;
                File.SetAttributes(path, definition.Permission == FilePermissionEnum.ReadWrite ? attributes : attributes | FileAttributes.ReadOnly);
            });
        }

        public GetFileListResult[] GetFileList(GetFileListDefinition[] definitions)
        {
            return VaultHelper.Execute<GetFileListDefinition, GetFileListResult>(definitions, (definition, result) =>
            {
                string vaultDirectory = VaultHelper.GetVaultDirectory(definition.VaultId);
                List<string> fileNames = new List<string>();
                // Directory is relative to the vault folder, and null lists the vault folder
                // itself. Only files directly in that folder are listed; subfolders are not
                // entered.
                foreach (string file in Directory.GetFiles(Path.Combine(vaultDirectory, definition.Directory ?? string.Empty)))
                {
                    // The +1 removes the separator, so names come back relative to the vault
                    // folder. For example, "C:\Vaults\7\docs\a.txt" with vault folder
                    // "C:\Vaults\7" gives "docs\a.txt".
                    fileNames.Add(file.Substring(vaultDirectory.Length + 1));
                }
                result.FileNames = fileNames.ToArray();
            });
        }

        /// <summary>
        /// The path of the definition's vault file; a missing file is the operation's error.
        /// </summary>
        private static string ExistingFile(FileOperationDefinition definition)
        {
            // This is the committed path; a file still in a transaction folder counts as missing.
            string path = VaultHelper.GetFilePath(definition.VaultId, definition.FileName);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Vault file not found: " + definition.FileName, definition.FileName);
            }
            return path;
        }
    }
}
