using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Vault.Common.Contracts.DataContracts
{
    /// <summary>
    /// Address of a vault server; an empty IP address stands for the vault service on this machine.
    /// </summary>
    public class VaultServerInfo : IVaultServerInfo
    {
        private readonly string ipAddress;
        private readonly int port;
        private readonly int sslPort;

        public VaultServerInfo(string ipAddress, int port, int sslPort)
        {
            this.ipAddress = ipAddress;
            this.port = port;
            this.sslPort = sslPort;
        }

        public string IpAddress
        {
            get { return ipAddress; }
        }

        public int Port
        {
            get { return port; }
        }

        public int SslPort
        {
            get { return sslPort; }
        }

        public VaultServicesConfiguration Configuration { get; set; }
    }

    /// <summary>
    /// Which vault services are reached over SSL.
    /// </summary>
    public class VaultServicesConfiguration
    {
        /// <summary>
        /// A new configuration with every service on plain HTTP.
        /// </summary>
        public static VaultServicesConfiguration Empty
        {
            get { return new VaultServicesConfiguration(); }
        }

        public bool IsFileServiceSslEnabled { get; set; }

        public bool IsSessionServiceSslEnabled { get; set; }

        public bool IsTransactionServiceSslEnabled { get; set; }

        public bool IsFileTransferServiceSslEnabled { get; set; }
    }

    /// <summary>
    /// The session of one vault server within a ticket package.
    /// </summary>
    public class VaultServerTicket : IVaultServerTicket
    {
        public IVaultServerInfo VaultServerInfo { get; set; }

        public OpenSessionDefinition OpenSessionDefinition { get; set; }

        public CloseSessionDefinition CloseSessionDefinition { get; set; }
    }

    /// <summary>
    /// The operations to run on one vault server.
    /// </summary>
    public class VaultServerOperationDefinitions : IVaultServerOperationDefinitions
    {
        private readonly OperationDefinitionsCollection operationDefinitions = new OperationDefinitionsCollection();

        public IVaultServerInfo VaultServerInfo { get; set; }

        public IOperationDefinitionsCollection OperationDefinitions
        {
            get { return operationDefinitions; }
        }

        public void Add(IOperationDefinition operationDefinition)
        {
            operationDefinitions.Add(operationDefinition);
        }
    }
}
