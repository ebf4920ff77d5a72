/*
 * Declares a dual COM interface for setting a client configuration, opening sessions on vault
 * servers, running batches of operations against them and closing the sessions; each call returns
 * a collection of operation results.
 */
using System.Runtime.InteropServices;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Client.VaultProcessor.Interface
{
    [ComVisible(true)]
    [Guid("FA40CA4C-D400-465e-A9B1-F85454DF1189")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IVaultProcessor
    {
        /// <summary>
        /// Write-only: callers can set the configuration but can never read it back through this
        /// interface.
        /// </summary>
        IVaultClientConfiguration VaultClientConfiguration { set; }

        IOperationResultsCollection OpenSessions(IVaultServerTicketsCollection vaultServerTicketsCollection);

        IOperationResultsCollection ProcessOperations(IVaultServersOperationDefinitionsCollection vaultServersOperationDefinitionsCollection);

        IOperationResultsCollection CloseSessions(IVaultServerTicketsCollection vaultServerTicketsCollection);
    }
}
