/*
 * Read-only COM-visible dual interface for what ITicketBuilder.Build returns, which pairs a
 * collection of vault server tickets with a token string.
 */
namespace JalvoVan.Std.Vault.Tickets.Interfaces
{
    using System.Runtime.InteropServices;
    using JalvoVan.Std.Vault.Common.Interfaces;

    /// <summary>
    /// TicketInterface
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("1F50184D-1207-4ba7-8C76-8243D9ABE9C3")]
    public interface ITicketPackage
    {
        IVaultServerTicketsCollection VaultServerTickets { get; }
        string Token { get; }
    }
}
