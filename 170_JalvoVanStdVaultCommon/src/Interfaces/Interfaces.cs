using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces.Enums;
using JalvoVan.Std.Vault.Common.Interfaces.WCF;

namespace JalvoVan.Std.Vault.Common.Interfaces
{
    public interface IOperationDefinition
    {
        OperationCodeEnum OperationCode { get; }

        /// <summary>
        /// Lower numbers run first; a priority that returns an error stops the later ones.
        /// </summary>
        int Priority { get; set; }

        /// <summary>
        /// The vault session (ticket package token) the operation runs in.
        /// </summary>
        string Token { get; set; }

        /// <summary>
        /// The vault the operation addresses, which selects its vault server.
        /// </summary>
        int VaultId { get; }
    }

    public interface IOperationResult
    {
        OperationStatusEnum Status { get; }

        string Message { get; }
    }

    public interface IOperationDefinitionsCollection : IEnumerable
    {
        int Count { get; }
    }

    public interface IOperationResultsCollection : IEnumerable
    {
        int Count { get; }

        IOperationResult this[int index] { get; }
    }

    public interface IVaultServerInfo
    {
        string IpAddress { get; }

        int Port { get; }

        int SslPort { get; }

        VaultServicesConfiguration Configuration { get; set; }
    }

    public interface IVaultServerTicket
    {
        IVaultServerInfo VaultServerInfo { get; }

        OpenSessionDefinition OpenSessionDefinition { get; }

        CloseSessionDefinition CloseSessionDefinition { get; }
    }

    public interface IVaultServerTicketsCollection : IEnumerable
    {
        int Count { get; }

        void Add(IVaultServerTicket ticket);
    }

    public interface IVaultServerOperationDefinitions
    {
        IVaultServerInfo VaultServerInfo { get; }

        IOperationDefinitionsCollection OperationDefinitions { get; }
    }

    public interface IVaultServersOperationDefinitionsCollection : IEnumerable
    {
        int Count { get; }
    }

    /// <summary>
    /// Where and how a vault client reaches its vault server: the endpoint list is keyed by service
    /// name (VaultFileOperationService, VaultSessionOperationService, ...).
    /// </summary>
    public interface IVaultClientConfiguration
    {
        bool UseRemoteService { get; set; }

        string ServerIP { get; set; }

        int Port { get; set; }

        int SslPort { get; set; }

        IDictionary<string, IEndPointConfiguration> WcfEndPointList { get; }
    }
}
