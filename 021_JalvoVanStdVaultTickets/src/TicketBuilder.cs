/*
 * Turns the operations added for one vault job into per-server session tickets. LoadVaults, also
 * run by Init, fills a map from vault id to configured server, and Add only collects operations.
 * Build groups them by server address, encrypts one fresh token per server and then stamps that
 * token on every added operation. Build and GetVaultServersOperationDefinitions group anew on each
 * call, so both need the vaults loaded and throw on an operation whose vault is not in the map.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using JalvoVan.Std.Vault.Common;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Definitions;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Data;
using JalvoVan.Std.Vault.Tickets.Interfaces;
using JalvoVan.Std.Vault.Tickets.Mapping;

namespace JalvoVan.Std.Vault.Tickets
{
    /// <summary>
    /// Collects the operations of one vault job, groups them by the vault server of their vault and
    /// builds the ticket package: one token for the job, stamped on every operation, and per server
    /// a session ticket holding that token encrypted with the common public key. The vault servers
    /// come from the system configuration ("jalvovan.std.vault.config"/"vaultServers": one
    /// vaultServer element per vault).
    /// </summary>
    [Guid("8AE8538C-48FA-4574-9820-7DF50EB9B296")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TicketBuilder : ITicketBuilder
    {
        private IConfiguration configuration;
        /// <summary>
        /// Keyed by vault id; a later vaultServer element with the same id replaces the earlier
        /// one.
        /// </summary>
        private readonly Dictionary<int, IVaultServerInfo> vaultServers = new Dictionary<int, IVaultServerInfo>();
        /// <summary>
        /// Operations stay here after Build, so a later Build covers them again and stamps them
        /// with its own new token.
        /// </summary>
        private readonly List<IOperationDefinition> operationDefinitions = new List<IOperationDefinition>();

        public void Init(ISmSession smSession)
        {
            LoadVaults(smSession);
        }

        public void LoadVaults(ISmSession smSession)
        {
            configuration = ((ISmRawConfig)smSession.Config).SystemConfiguration as IConfiguration;
            vaultServers.Clear();
            XmlElement servers = configuration["jalvovan.std.vault.config", "vaultServers"] as XmlElement;
            // Without a vaultServers element the map stays empty, so grouping any added operation
            // then throws.
            if (servers == null)
            {
                return;
            }
            foreach (XmlElement server in servers.SelectNodes("*[local-name()='vaultServer']"))
            {
                JalvoVanVaultServer vaultServer = new JalvoVanVaultServer(server);
                vaultServers[vaultServer.VaultId] = VaultServerSslConfigurator.Configure(configuration, vaultServer);
            }
        }

        public void Add(IOperationDefinition operationDefinition)
        {
            operationDefinitions.Add(operationDefinition);
        }

        /// <summary>
        /// The added operations by vault server (servers are told apart by IP address, as the vault
        /// processor keeps one client per address); an operation on an unknown vault is an error.
        /// </summary>
        public IVaultServersOperationDefinitionsCollection GetVaultServersOperationDefinitions()
        {
            VaultServersOperationDefinitionsCollection collection = new VaultServersOperationDefinitionsCollection();
            foreach (KeyValuePair<string, VaultServerOperationDefinitions> server in GroupByServer())
            {
                collection.Add(server.Value);
            }
            return collection;
        }

        public ITicketPackage Build()
        {
            // A new GUID string per call serves as the token for the whole package.
            string token = Guid.NewGuid().ToString();
            TicketPackage package = new TicketPackage(token);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(Configuration.GetCommonPublicKey(configuration));
                foreach (KeyValuePair<string, VaultServerOperationDefinitions> server in GroupByServer())
                {
                    VaultServerTicket ticket = new VaultServerTicket();
                    ticket.VaultServerInfo = server.Value.VaultServerInfo;
                    // The token is encrypted with OAEP padding (the true argument) under the
                    // common public key and Base64 encoded; because OAEP is randomized, each
                    // server's ticket holds different bytes for the same token.
                    ticket.OpenSessionDefinition = new OpenSessionDefinition { Token = token, Ticket = Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(token), true)) };
                    ticket.CloseSessionDefinition = new CloseSessionDefinition { Token = token };
                    package.VaultServerTickets.Add(ticket);
                }
            }
            // Tokens are stamped only after all tickets are built, so an unknown vault, which
            // throws during grouping, leaves the operations unchanged.
            foreach (IOperationDefinition operationDefinition in operationDefinitions)
            {
                operationDefinition.Token = token;
            }
            SystemLogger.WriteDebug("Built ticket package {0} for {1} vault servers", token, package.VaultServerTickets.Count);
            return package;
        }

        /// <summary>
        /// Servers are keyed by IP address, so two vaults on one address share one entry, whose
        /// server info is that of the vault of the first operation seen there. For example, vaults
        /// 1 and 2 on one address, with operations for 2 and then 1, give one entry holding both,
        /// with vault 2's server info.
        /// </summary>
        private Dictionary<string, VaultServerOperationDefinitions> GroupByServer()
        {
            Dictionary<string, VaultServerOperationDefinitions> servers = new Dictionary<string, VaultServerOperationDefinitions>();
            foreach (IOperationDefinition operationDefinition in operationDefinitions)
            {
                IVaultServerInfo vaultServer;
                if (!vaultServers.TryGetValue(operationDefinition.VaultId, out vaultServer))
                {
                    throw new InvalidOperationException("No vault server is configured for vault " + operationDefinition.VaultId);
                }
                VaultServerOperationDefinitions serverDefinitions;
                if (!servers.TryGetValue(vaultServer.IpAddress, out serverDefinitions))
                {
                    serverDefinitions = new VaultServerOperationDefinitions { VaultServerInfo = vaultServer };
                    servers.Add(vaultServer.IpAddress, serverDefinitions);
                }
                serverDefinitions.Add(operationDefinition);
            }
            return servers;
        }
    }
}
