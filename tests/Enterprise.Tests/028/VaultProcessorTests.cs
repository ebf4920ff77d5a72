/*
 * Runs vault operations end to end through VaultProcessor against the server process that the
 * VaultServer fixture starts once for the whole class. Each test instance has its own GUID token.
 * It opens a session with the server's ticket for that token; Process then stamps the token on
 * every definition and wraps them all into one server group for 127.0.0.1. Tests index the results
 * by the position of their definitions and read the server's vault folders directly to check the
 * effect.
 */
using System;
using System.IO;
using JalvoVan.Std.Client.VaultProcessor;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Common.Interfaces.Enums;
using Xunit;

namespace Enterprise.Tests.Part028
{
    /// <summary>
    /// The vault jobs through the vault processor, its vault client and the WCF proxies against the
    /// vault server process.
    /// </summary>
    public class VaultProcessorTests : IClassFixture<VaultServer>
    {
        private readonly VaultServer server;
        private readonly VaultProcessor processor = new VaultProcessor();
        /// <summary>
        /// Each test gets a new instance, so tests never share a token or a session.
        /// </summary>
        private readonly string token = Guid.NewGuid().ToString();

        public VaultProcessorTests(VaultServer server)
        {
            this.server = server;
            // The parsed configuration names ports 8734 and 8735, the same ones used in Process
            // and in the tickets.
            processor.VaultClientConfiguration = VaultServer.Configuration();
        }

        /// <summary>
        /// Every definition gets this test's token; if no session is open for that token, the
        /// operations report Error, as the last two tests show.
        /// </summary>
        private IOperationResultsCollection Process(params OperationDefinition[] definitions)
        {
            VaultServerOperationDefinitions serverDefinitions = new VaultServerOperationDefinitions { VaultServerInfo = new VaultServerInfo("127.0.0.1", 8734, 8735) };
            foreach (OperationDefinition definition in definitions)
            {
                definition.Token = token;
                serverDefinitions.Add(definition);
            }
            VaultServersOperationDefinitionsCollection collection = new VaultServersOperationDefinitionsCollection();
            collection.Add(serverDefinitions);
            return processor.ProcessOperations(collection);
        }

        private string LocalFile(string name, string content)
        {
            // Upload sources live under "local" in the fixture folder, apart from the Vaults tree
            // that VaultFile points into.
            string path = Path.Combine(server.Folder, "local", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void FilesArePutGotCopiedMovedCheckedAndDeletedWithinASession()
        {
            // One ticket gives one result, and the session must succeed before the file operations
            // below can.
            Assert.Equal(OperationStatusEnum.Success, processor.OpenSessions(server.Tickets(token))[0].Status);

            // Priorities set the order of the steps. Both priority 5 checks run after copy.txt has
            // moved from vault 2 to vault 3, and the delete at priority 6 comes last.
            IOperationResultsCollection results = Process(
                new PutFileDefinition { Priority = 1, VaultId = 1, FileName = "docs/a.txt", LocalFilePath = LocalFile("a.txt", "alpha") },
                new GetFileDefinition { Priority = 2, VaultId = 1, FileName = "docs/a.txt", LocalFilePath = Path.Combine(server.Folder, "back", "a.txt") },
                new CopyFileFromVaultToVaultDefinition { Priority = 3, VaultId = 1, FileName = "docs/a.txt", TargetVaultId = 2, TargetFileName = "copy.txt" },
                new MoveFileFromVaultToVaultDefinition { Priority = 4, VaultId = 2, FileName = "copy.txt", TargetVaultId = 3 },
                new FileExistsDefinition { Priority = 5, VaultId = 2, FileName = "copy.txt" },
                new GetFileAttributesDefinition { Priority = 5, VaultId = 3, FileName = "copy.txt" },
                new DeleteFileDefinition { Priority = 6, VaultId = 1, FileName = "docs/a.txt" });

            Assert.Equal(7, results.Count);
            foreach (IOperationResult result in results)
            {
                Assert.True(result.Status == OperationStatusEnum.Success, result.Message);
            }
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(server.Folder, "back", "a.txt")));
            // After the move, copy.txt is gone from vault 2; in vault 3 its size is 5, the length
            // of "alpha".
            Assert.False(((FileExistsResult)results[4]).Exists);
            Assert.Equal(5, ((GetFileAttributesResult)results[5]).Size);
            Assert.Equal("alpha", File.ReadAllText(server.VaultFile(3, "copy.txt")));
            Assert.False(File.Exists(server.VaultFile(1, "docs/a.txt")));

            // Once the session is closed, the same token gets Error.
            Assert.Equal(OperationStatusEnum.Success, processor.CloseSessions(server.Tickets(token))[0].Status);
            IOperationResult closed = Process(new FileExistsDefinition { Priority = 1, VaultId = 3, FileName = "copy.txt" })[0];
            Assert.Equal(OperationStatusEnum.Error, closed.Status);
        }

        [Fact]
        public void ALargeFileIsUploadedAndDownloadedStreamed()
        {
            processor.OpenSessions(server.Tickets(token));
            string local = Path.Combine(server.Folder, "local", "large.bin");
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            // Sixteen blocks of 1 << 20 bytes make a 16 MiB file; the fixed seed 7 makes its
            // content the same on every run.
            byte[] block = new byte[1 << 20];
            new Random(7).NextBytes(block);
            using (FileStream file = File.Create(local))
            {
                for (int i = 0; i < 16; i++)
                {
                    file.Write(block, 0, block.Length);
                }
            }

            IOperationResultsCollection results = Process(
                new PutFileDefinition { Priority = 1, VaultId = 1, FileName = "large.bin", LocalFilePath = local },
                new GetFileDefinition { Priority = 2, VaultId = 1, FileName = "large.bin", LocalFilePath = local + ".back" });

            Assert.True(results[0].Status == OperationStatusEnum.Success, results[0].Message);
            Assert.True(results[1].Status == OperationStatusEnum.Success, results[1].Message);
            // 16L << 20 is 16,777,216 bytes.
            Assert.Equal(16L << 20, new FileInfo(local + ".back").Length);
            Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(local + ".back"));
        }

        [Fact]
        public void CommittedFilesEnterTheVaultAndRolledBackOnesDoNot()
        {
            processor.OpenSessions(server.Tickets(token));
            // Two puts run under transactions t1 and t2. The existence check at priority 2 runs
            // before either transaction is committed or rolled back.
            IOperationResultsCollection results = Process(
                new PutFileDefinition { Priority = 1, VaultId = 1, FileName = "kept.txt", TransactionId = "t1", LocalFilePath = LocalFile("kept.txt", "kept") },
                new PutFileDefinition { Priority = 1, VaultId = 1, FileName = "dropped.txt", TransactionId = "t2", LocalFilePath = LocalFile("dropped.txt", "dropped") },
                new FileExistsDefinition { Priority = 2, VaultId = 1, FileName = "kept.txt" },
                new CommitTransactionDefinition { Priority = 3, VaultId = 1, TransactionId = "t1" },
                new RollbackTransactionDefinition { Priority = 3, VaultId = 1, TransactionId = "t2" },
                new CommitTransactionDefinition { Priority = 4, VaultId = 1, TransactionId = "t2" });

            // kept.txt is not visible before t1 is committed.
            Assert.False(((FileExistsResult)results[2]).Exists);
            Assert.Equal(OperationStatusEnum.Success, results[3].Status);
            Assert.Equal(OperationStatusEnum.Success, results[4].Status);
            // Committing t2 after it was rolled back fails.
            Assert.Equal(OperationStatusEnum.Error, results[5].Status);
            Assert.Equal("kept", File.ReadAllText(server.VaultFile(1, "kept.txt")));
            Assert.False(File.Exists(server.VaultFile(1, "dropped.txt")));
        }

        [Fact]
        public void AMissingFileReturnsItsErrorAndStopsLaterPriorities()
        {
            processor.OpenSessions(server.Tickets(token));
            // The Error at priority 1 ends the run: both priority 1 operations report, and the
            // priority 2 put never runs.
            IOperationResultsCollection results = Process(
                new GetFileDefinition { Priority = 1, VaultId = 1, FileName = "missing.txt", LocalFilePath = Path.Combine(server.Folder, "missing.txt") },
                new FileExistsDefinition { Priority = 1, VaultId = 1, FileName = "missing.txt" },
                new PutFileDefinition { Priority = 2, VaultId = 1, FileName = "late.txt", LocalFilePath = LocalFile("late.txt", "late") });

            Assert.Equal(2, results.Count);
            Assert.Equal(OperationStatusEnum.Error, results[0].Status);
            Assert.Contains("missing.txt", results[0].Message);
            Assert.False(File.Exists(server.VaultFile(1, "late.txt")));
        }

        [Fact]
        public void ASessionOpensOnlyWithATicketOfTheServersKey()
        {
            VaultServerTicketsCollection tickets = server.Tickets(token);
            foreach (IVaultServerTicket ticket in tickets)
            {
                // Each ticket still holds the encrypted original token, so token and ticket no
                // longer match, and opening the session fails.
                ticket.OpenSessionDefinition.Token = Guid.NewGuid().ToString();
            }
            Assert.Equal(OperationStatusEnum.Error, processor.OpenSessions(tickets)[0].Status);
            // Process uses the test's original token, for which no session was opened, so this
            // operation fails too.
            Assert.Equal(OperationStatusEnum.Error, Process(new FileExistsDefinition { Priority = 1, VaultId = 1, FileName = "a.txt" })[0].Status);
        }
    }
}
