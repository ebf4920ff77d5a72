/*
 * Drives a two-operation vault job end to end against the shared VaultServer fixture. Session
 * builds an SmSessionClass whose system configuration holds the client configuration, two vault
 * server entries, the vault-services preference and the fixture's public key. The test packages a
 * put and a vault-to-vault copy with TicketBuilder, then opens the ticket's sessions through
 * VaultProcessorService, runs the operations and closes the sessions. The builder and the service
 * each get Init with the configured session before Build or VaultProcessor is used.
 */
using System.IO;
using System.Xml;
using Enterprise.Tests.Part028;
using JalvoVan.Std.Client.VaultProcessor.Service;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Common.Interfaces.Enums;
using JalvoVan.Std.Vault.Tickets;
using JalvoVan.Std.Vault.Tickets.Interfaces;
using Xunit;

namespace Enterprise.Tests.Part091
{
    /// <summary>
    /// A vault job as the PLM client runs it: the session's system configuration names the vault
    /// servers and the client configuration, the ticket builder packages the operations and the
    /// session service's vault processor runs them.
    /// </summary>
    public class VaultProcessorServiceTests : IClassFixture<VaultServer>
    {
        private readonly VaultServer server;

        public VaultProcessorServiceTests(VaultServer server)
        {
            this.server = server;
        }

        internal static SmSessionClass Session(string commonPublicKey)
        {
            IConfiguration configuration = JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create();
            XmlDocument document = new XmlDocument();
            document.LoadXml(VaultServer.ClientConfiguration);
            configuration["jalvovan.std.vaultClient.config", "vaultClientConfiguration"] = document.DocumentElement;
            // Each configuration entry is given the DocumentElement of its own XmlDocument.
            document = new XmlDocument();
            document.LoadXml("<vaultServers><vaultServer vaultId='1' machineIP='127.0.0.1' port='8734' sslPort='8735' />" +
                "<vaultServer vaultId='2' machineIP='127.0.0.1' port='8734' sslPort='8735' /></vaultServers>");
            configuration["jalvovan.std.vault.config", "vaultServers"] = document.DocumentElement;
            configuration["jalvovan.std.legacyPreferences.config", "LifeCycleSetUp.VaultServerServices"] = "YES";
            configuration["jalvovan.std.vault.config", "commonPublicKey"] = commonPublicKey;
            SmSessionClass session = new SmSessionClass();
            session.ConfigObject.SystemConfiguration = configuration;
            return session;
        }

        [Fact]
        public void ATicketPackageOpensTheSessionsItsOperationsRunIn()
        {
            SmSessionClass session = Session(server.CommonPublicKey);
            string local = Path.Combine(server.Folder, "local-091.txt");
            File.WriteAllText(local, "ticketed");
            ITicketBuilder builder = new TicketBuilder();
            builder.Init(session);
            // Priority 1 puts the file into vault 1 before the priority-2 copy. Both vault ids
            // resolve to the same machine and port in Session, and the package is expected to hold
            // a single server ticket for them.
            builder.Add(new PutFileDefinition { Priority = 1, VaultId = 1, FileName = "t.txt", LocalFilePath = local });
            builder.Add(new CopyFileFromVaultToVaultDefinition { Priority = 2, VaultId = 2, FileName = "t.txt", TargetVaultId = 1, TargetFileName = "none.txt" });
            ITicketPackage package = builder.Build();
            VaultProcessorService service = new VaultProcessorService();
            service.Init(session);

            Assert.Equal(1, package.VaultServerTickets.Count);
            Assert.Equal(OperationStatusEnum.Success, service.VaultProcessor.OpenSessions(package.VaultServerTickets)[0].Status);
            // Results come back in operation order. The put is expected to succeed and the copy to
            // end with Error status.
            IOperationResultsCollection results = service.VaultProcessor.ProcessOperations(builder.GetVaultServersOperationDefinitions());
            Assert.Equal(OperationStatusEnum.Success, results[0].Status);
            Assert.Equal(OperationStatusEnum.Error, results[1].Status);
            // VaultFile maps a vault id and file name to the fixture's file on disk, so this
            // checks that the put's content arrived.
            Assert.Equal("ticketed", File.ReadAllText(server.VaultFile(1, "t.txt")));
            // Sessions are closed with the same tickets that opened them.
            Assert.Equal(OperationStatusEnum.Success, service.VaultProcessor.CloseSessions(package.VaultServerTickets)[0].Status);
        }
    }
}
