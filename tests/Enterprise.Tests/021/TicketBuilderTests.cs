/*
 * Checks that a ticket builder holding a definition for a vault its session has no server for
 * refuses to group definitions by server, and throws an InvalidOperationException.
 */
using System;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Tickets;
using Xunit;

namespace Enterprise.Tests.Part021
{
    public class TicketBuilderTests
    {
        [Fact]
        public void AnOperationOnAVaultWithoutServerIsRefused()
        {
            TicketBuilder builder = new TicketBuilder();
            builder.Init(Part091.VaultProcessorServiceTests.Session("<RSAKeyValue />"));
            builder.Add(new DeleteFileDefinition { Priority = 1, VaultId = 9, FileName = "x.txt" });

            Exception error = Assert.Throws<InvalidOperationException>(() => builder.GetVaultServersOperationDefinitions());
            // The message must name the vault by its id, here 9.
            Assert.Contains("vault 9", error.Message);
        }
    }
}
