/*
 * Implements the vault client over four service interfaces chosen once in InitializeVaultClient:
 * WCF proxies built from the configuration when it uses the remote service, else the vault service
 * classes run in this process. Most members pass their definitions straight to one of those
 * services and return its results. Only DownloadFiles and UploadFiles work on each definition
 * themselves. They stream between a local file and the file transfer service and run each transfer
 * through Transfer, which turns a vault fault or an I/O error into that definition's result, so
 * one failed file does not stop the rest. InitializeVaultClient has to be called first, since
 * every other member uses the fields it sets.
 */
using System;
using System.IO;
using System.ServiceModel;
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Client.Wcf;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.FaultContracts;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.MessageContracts.Results;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Common.Interfaces.Enums;
using JalvoVan.Std.Vault.Services;

namespace JalvoVan.Std.Vault.Client
{
    /// <summary>
    /// Client of one vault server: through the WCF proxies when the configuration uses the remote
    /// service, else through the vault services of this process. Files are put and got by
    /// streaming them between the local path and the vault.
    /// </summary>
    public class VaultClient : IVaultClient
    {
        /// <summary>
        /// The four fields are set only by InitializeVaultClient, and a second call replaces all of
        /// them.
        /// </summary>
        private IVaultFileOperationService fileOperationService;
        private IVaultFileTransferOperationService fileTransferOperationService;
        private IVaultSessionOperationService sessionOperationService;
        private IVaultTransactionOperationService transactionOperationService;

        public void InitializeVaultClient(IVaultClientConfiguration configuration)
        {
            // Both branches set all four services, so the rest of the class works the same for
            // remote and in-process use.
            if (configuration.UseRemoteService)
            {
                fileOperationService = new VaultFileOperationServiceProxy(configuration);
                fileTransferOperationService = new VaultFileTransferOperationServiceProxy(configuration);
                sessionOperationService = new VaultSessionOperationServiceProxy(configuration);
                transactionOperationService = new VaultTransactionOperationServiceProxy(configuration);
            }
            else
            {
                fileOperationService = new VaultFileOperations();
                fileTransferOperationService = new VaultFileTransferOperations();
                sessionOperationService = new VaultSessionOperations();
                transactionOperationService = new VaultTransactionOperations();
            }
        }

        public OpenSessionResult OpenSession(OpenSessionDefinition definition)
        {
            return sessionOperationService.OpenSession(definition);
        }

        public CloseSessionResult CloseSession(CloseSessionDefinition definition)
        {
            return sessionOperationService.CloseSession(definition);
        }

        public GetFileResult[] DownloadFiles(GetFileDefinition[] definitions)
        {
            // Results keep the order of the definitions: result i belongs to definition i.
            GetFileResult[] results = new GetFileResult[definitions.Length];
            for (int i = 0; i < definitions.Length; i++)
            {
                GetFileDefinition definition = definitions[i];
                // The result is prefilled with the identifying fields, so a failed transfer still
                // reports which file it concerns.
                results[i] = Transfer(new GetFileResult { VaultId = definition.VaultId, FileName = definition.FileName, LocalFilePath = definition.LocalFilePath }, () =>
                {
                    DownloadFileResult download = fileTransferOperationService.DownloadFile(
                        new DownloadFileDefinition { Token = definition.Token, VaultId = definition.VaultId, FileName = definition.FileName });
                    // The using disposes the downloaded stream even when writing the local file
                    // throws.
                    using (Stream content = download.FileStream)
                    {
                        // GetFullPath resolves a relative local path against the current directory
                        // first, so a bare file name still yields a folder; CreateDirectory does
                        // nothing when the folder exists.
                        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(definition.LocalFilePath)));
                        // File.Create overwrites an existing local file, and it runs only after
                        // DownloadFile has returned.
                        using (FileStream file = File.Create(definition.LocalFilePath))
                        {
                            content.CopyTo(file);
                        }
                    }
                });
            }
            return results;
        }

        public PutFileResult[] UploadFiles(PutFileDefinition[] definitions)
        {
            PutFileResult[] results = new PutFileResult[definitions.Length];
            for (int i = 0; i < definitions.Length; i++)
            {
                PutFileDefinition definition = definitions[i];
                results[i] = Transfer(new PutFileResult { VaultId = definition.VaultId, FileName = definition.FileName }, () =>
                {
                    // The local file is opened before the vault is called, so a missing file ends
                    // as an IOException error without any vault call. The stream stays open until
                    // UploadFile returns.
                    using (FileStream file = File.OpenRead(definition.LocalFilePath))
                    {
                        fileTransferOperationService.UploadFile(new UploadFileDefinition
                        {
                            Token = definition.Token,
                            VaultId = definition.VaultId,
                            FileName = definition.FileName,
                            TransactionId = definition.TransactionId,
                            FileStream = file
                        });
                    }
                });
            }
            return results;
        }

        public CopyFileFromVaultToVaultResult[] CopyFilesFromVaultToVault(CopyFileFromVaultToVaultDefinition[] definitions)
        {
            return fileOperationService.CopyFilesFromVaultToVault(definitions);
        }

        public MoveFileFromVaultToVaultResult[] MoveFilesFromVaultToVault(MoveFileFromVaultToVaultDefinition[] definitions)
        {
            return fileOperationService.MoveFilesFromVaultToVault(definitions);
        }

        public DeleteFileResult[] DeleteFiles(DeleteFileDefinition[] definitions)
        {
            return fileOperationService.DeleteFiles(definitions);
        }

        public FileExistsResult[] IsFilesExist(FileExistsDefinition[] definitions)
        {
            return fileOperationService.FilesExist(definitions);
        }

        public GetFileAttributesResult[] GetFilesAttributes(GetFileAttributesDefinition[] definitions)
        {
            return fileOperationService.GetFilesAttributes(definitions);
        }

        public SetFileAttributesResult[] SetFilesAttributes(SetFileAttributesDefinition[] definitions)
        {
            return fileOperationService.SetFilesAttributes(definitions);
        }

        public GetFilePermissionsResult[] GetLocalFilesPermissions(GetFilePermissionsDefinition[] definitions)
        {
            return fileOperationService.GetFilesPermissions(definitions);
        }

        public SetFilePermissionsResult[] SetLocalFilesPermissions(SetFilePermissionsDefinition[] definitions)
        {
            return fileOperationService.SetFilesPermissions(definitions);
        }

        public KeepAliveResult KeepAlive(KeepAliveDefinition definition)
        {
            return sessionOperationService.KeepAlive(definition);
        }

        public GetFileListResult[] GetFileLists(GetFileListDefinition[] definitions)
        {
            return fileOperationService.GetFileList(definitions);
        }

        public CommitTransactionResult[] CommitTransactions(CommitTransactionDefinition[] definitions)
        {
            return transactionOperationService.CommitTransactions(definitions);
        }

        public RollbackTransactionResult[] RollbackTransactions(RollbackTransactionDefinition[] definitions)
        {
            return transactionOperationService.RollbackTransactions(definitions);
        }

        /// <summary>
        /// Runs one file transfer; the vault's fault or a local file error becomes the result's error.
        /// </summary>
        private static TResult Transfer<TResult>(TResult result, Action transfer) where TResult : OperationResult
        {
            // Only VaultFault faults and IOException, which includes missing files and folders,
            // become error results; any other exception leaves the method and ends the whole batch
            // call.
            try
            {
                transfer();
                // Success is set only when the transfer ran to the end without throwing.
                result.Status = OperationStatusEnum.Success;
            }
            catch (FaultException<VaultFault> fault)
            {
                result.Status = OperationStatusEnum.Error;
                // The caller sees the message from the fault's detail, not the exception's own
                // text.
                result.Message = fault.Detail.Message;
            }
            catch (IOException e)
            {
                result.Status = OperationStatusEnum.Error;
                result.Message = e.Message;
            }
            return result;
        }
    }
}
