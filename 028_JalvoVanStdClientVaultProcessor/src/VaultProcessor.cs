/*
 * Exposes to COM a processor that keeps one vault client per server IP address in a map and routes
 * session and operation requests to those clients. OpenSessions, CloseSessions and
 * ProcessOperations all walk their input in the same way. For each entry they take the server IP,
 * or an empty string when no server info is given. If no client exists for that key, they create
 * one, point the shared configuration at that server and initialize the client. The configuration
 * must be set before any client is created, because creation writes to it. Errors are logged and
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Client.VaultProcessor.Interface;
using JalvoVan.Std.Client.VaultProcessor.Jobs.Processors;
using JalvoVan.Std.Vault.Client;
using JalvoVan.Std.Vault.Client.Interfaces;
using JalvoVan.Std.Vault.Common;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts.Results;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Client.VaultProcessor
{
    /// <summary>
    /// Class to Process VaultClients
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6DBF391D-40F8-4eac-A68D-12D4258674DC")]
    [ComVisible(true)]
    public class VaultProcessor : IVaultProcessor
    {
        /// <summary>
        /// The lock is static, so one lock serializes map access and configuration writes across
        /// every VaultProcessor instance, although each instance has its own map.
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// Keyed by server IP; the empty-string key holds the client set up with UseRemoteService
        /// false.
        /// </summary>
        private Dictionary<string, IVaultClient> vaultClients;
        /// <summary>
        /// A single configuration object is mutated and passed to every newly created client.
        /// </summary>
        private IVaultClientConfiguration vaultClientConfiguration;

        /// <summary>
        /// Ctor
        /// </summary>
        public VaultProcessor() : this(new Dictionary<string, IVaultClient>())
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public VaultProcessor(Dictionary<string, IVaultClient> vaultClients)
        {
            // The reference is stored as given, so clients added later also appear in a dictionary
            // supplied by the caller.
            this.vaultClients = vaultClients;
        }

        private bool ContainsClient(string vaultIp)
        {
            lock (lockObject)
            {
                return vaultClients.ContainsKey(vaultIp);
            }
        }

        private IVaultClient GetClient(string vaultIp)
        {
            lock (lockObject)
            {
                // The indexer throws KeyNotFoundException for an unknown IP, so callers add a
                // client for that IP before fetching it.
                return vaultClients[vaultIp];
            }
        }

        public IVaultClientConfiguration VaultClientConfiguration
        {
            // ReSharper disable once PropertyCanBeMadeGetOnly.Global
            set
            {
                // Only the first non-null value is kept. Setting A and then B leaves A in place,
                // and the later set is silently ignored. Setting null leaves the field open for a
                // later value.
                if (vaultClientConfiguration == null)
                {
                    lock (lockObject)
                    {
                        if (vaultClientConfiguration == null)
                        {
                            vaultClientConfiguration = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get a singlton instant of VaultClient for each Vault Server and OpenSession to Vault Server
        /// </summary>
        public IOperationResultsCollection OpenSessions(IVaultServerTicketsCollection vaultServerTicketsCollection)
        {
            List<IOperationResult> operationResults = new List<IOperationResult>();

            try
            {
                // Tickets are handled one at a time in order, and each adds exactly one result.
                foreach (IVaultServerTicket vaultTicketDefinition in vaultServerTicketsCollection)
                {
                    // A ticket without server info maps to the empty key. A null IpAddress would
                    // instead make ContainsKey throw ArgumentNullException.
                    string vaultIp = vaultTicketDefinition.VaultServerInfo == null
                        ? string.Empty
                        : vaultTicketDefinition.VaultServerInfo.IpAddress;

                    // The first check reads the map under a short lock. The second
                    // check inside the lock keeps a racing thread from adding the same key twice,
                    // which Add would reject.
                    if (!ContainsClient(vaultIp))
                    {
                        lock (lockObject)
                        {
                            if (!vaultClients.ContainsKey(vaultIp))
                            {
                                IVaultClient vaultClient = new VaultClient();
                                // An empty IP selects the non-remote setup. Only UseRemoteService
                                // changes, so ServerIP and the ports keep whatever the last remote
                                // client wrote.
                                if (vaultIp.Length == 0)
                                {
                                    SystemLogger.WriteDebug("UseRemoteService = false");
                                    vaultClientConfiguration.UseRemoteService = false;
                                }
                                else
                                {
                                    SystemLogger.WriteDebug("UseRemoteService = true");
                                    SystemLogger.WriteDebug("IP adress = " + vaultIp);
                                    // These fields are written just before InitializeVaultClient
                                    // so that the call sees this server's address and ports; the
                                    // same object is reused for the next server.
                                    vaultClientConfiguration.UseRemoteService = true;
                                    vaultClientConfiguration.ServerIP = vaultIp;
                                    vaultClientConfiguration.Port = vaultTicketDefinition.VaultServerInfo.Port;
                                    vaultClientConfiguration.SslPort = vaultTicketDefinition.VaultServerInfo.SslPort;
                                }

                                SystemLogger.WriteDebug("Before vaultClient.InitializeVaultClient");
                                vaultClient.InitializeVaultClient(vaultClientConfiguration);
                                SystemLogger.WriteDebug("After vaultClient.InitializeVaultClient");
                                // The client is added only after initialization returns. If
                                // InitializeVaultClient throws, no entry exists for this IP, and a
                                // later call tries again.
                                vaultClients.Add(vaultIp, vaultClient);
                            }
                        }
                    }

                    SystemLogger.WriteDebug("Before vaultClients[vaultIp].OpenSession");
                    // The session call runs outside the lock, so calls on different clients, or on
                    // the same client, can overlap between threads.
                    OpenSessionResult openSessionResult = GetClient(vaultIp).OpenSession(vaultTicketDefinition.OpenSessionDefinition);
                    SystemLogger.WriteDebug("After vaultClients[vaultIp].OpenSession");
                    operationResults.Add(openSessionResult);
                }

                // Results follow ticket order, one per ticket.
                IOperationResultsCollection operationResultsCollection =
                    new OperationResultsCollection(operationResults.ToArray());
                return operationResultsCollection;
            }
            catch (Exception e)
            {
                SystemLogger.WriteError("Error while OpenSessions, Reason: " + e.ToString());
                // A bare throw keeps the original stack. Results already gathered for earlier
                // tickets are not returned to the caller.
                throw;
            }
        }

        /// <summary>
        /// Close OpenSession to Vault Server
        /// </summary>
        public IOperationResultsCollection CloseSessions(IVaultServerTicketsCollection vaultServerTicketsCollection)
        {
            // Mirrors OpenSessions, including client creation: a ticket for an IP with no client
            // yet gets a freshly initialized client just to run its close call.
            List<IOperationResult> operationResults = new List<IOperationResult>();

            try
            {
                foreach (IVaultServerTicket vaultTicketDefinition in vaultServerTicketsCollection)
                {
                    string vaultIp = vaultTicketDefinition.VaultServerInfo == null
                        ? string.Empty
                        : vaultTicketDefinition.VaultServerInfo.IpAddress;

                    // The same double check as in OpenSessions: a cheap locked lookup first, then
                    // a second check under the lock before Add.
                    if (!ContainsClient(vaultIp))
                    {
                        lock (lockObject)
                        {
                            if (!vaultClients.ContainsKey(vaultIp))
                            {
                                IVaultClient vaultClient = new VaultClient();
                                if (vaultIp.Length == 0)
                                {
                                    SystemLogger.WriteDebug("UseRemoteService = false");
                                    vaultClientConfiguration.UseRemoteService = false;
                                }
                                else
                                {
                                    SystemLogger.WriteDebug("UseRemoteService = true");
                                    SystemLogger.WriteDebug("IP adress = " + vaultIp);
                                    vaultClientConfiguration.UseRemoteService = true;
                                    vaultClientConfiguration.ServerIP = vaultIp;
                                    vaultClientConfiguration.Port = vaultTicketDefinition.VaultServerInfo.Port;
                                    vaultClientConfiguration.SslPort = vaultTicketDefinition.VaultServerInfo.SslPort;
                                }

                                SystemLogger.WriteDebug("Before vaultClient.InitializeVaultClient");
                                vaultClient.InitializeVaultClient(vaultClientConfiguration);
                                SystemLogger.WriteDebug("After vaultClient.InitializeVaultClient");
                                vaultClients.Add(vaultIp, vaultClient);
                            }
                        }
                    }

                    // The close result is collected per ticket in input order; an exception from
                    // any close stops the loop and discards the list.
                    CloseSessionResult closeSessionResult = GetClient(vaultIp).CloseSession(vaultTicketDefinition.CloseSessionDefinition);
                    operationResults.Add(closeSessionResult);
                }

                IOperationResultsCollection operationResultsCollection =
                    new OperationResultsCollection((operationResults.ToArray()));
                return operationResultsCollection;
            }
            catch (Exception e)
            {
                SystemLogger.WriteError("Error while CloseSessions, Reason: " + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// Process by Priority all definition sent from User.
        /// </summary>
        public IOperationResultsCollection ProcessOperations(IVaultServersOperationDefinitionsCollection vaultServersOperationDefinitionsCollection)
        {
            try
            {
                // A new JobProcessors is built per call, so batches from separate calls are never
                // mixed.
                JobProcessors processor = new JobProcessors();

                foreach (IVaultServerOperationDefinitions vaultServerOperationDefinition in vaultServersOperationDefinitionsCollection)
                {
                    // Entries without server info share the empty-key client, so their definitions
                    // all go to that one client.
                    string vaultIp = vaultServerOperationDefinition.VaultServerInfo == null
                        ? string.Empty
                        : vaultServerOperationDefinition.VaultServerInfo.IpAddress;

                    // Clients are created here too, so operations can target a server for which no
                    // session was opened through this processor.
                    if (!ContainsClient(vaultIp))
                    {
                        lock (lockObject)
                        {
                            if (!vaultClients.ContainsKey(vaultIp))
                            {
                                IVaultClient vaultClient = new VaultClient();
                                if (vaultIp.Length == 0)
                                {
                                    SystemLogger.WriteDebug("UseRemoteService = false");
                                    vaultClientConfiguration.UseRemoteService = false;
                                }
                                else
                                {
                                    SystemLogger.WriteDebug("UseRemoteService = true");
                                    SystemLogger.WriteDebug("IP adress = " + vaultIp);
                                    vaultClientConfiguration.UseRemoteService = true;
                                    vaultClientConfiguration.ServerIP = vaultIp;
                                    vaultClientConfiguration.Port = vaultServerOperationDefinition.VaultServerInfo.Port;
                                    vaultClientConfiguration.SslPort = vaultServerOperationDefinition.VaultServerInfo.SslPort;
                                }

                                SystemLogger.WriteDebug("Before vaultClient.InitializeVaultClient");
                                vaultClient.InitializeVaultClient(vaultClientConfiguration);
                                SystemLogger.WriteDebug("After vaultClient.InitializeVaultClient");
                                vaultClients.Add(vaultIp, vaultClient);
                            }
                        }
                    }

                    // Each server's definitions are registered against its client, and the single
                    // Process call after the loop handles all servers together.
                    processor.Add(GetClient(vaultIp), vaultServerOperationDefinition.OperationDefinitions);
                }

                // The whole result comes from Process. If creating a client for any later server
                // throws, Process is never reached and nothing runs.
                return processor.Process();
            }
            catch (Exception e)
            {
                SystemLogger.WriteError("Error while ProcessOperations, Reason: " + e.ToString());
                throw;
            }
        }
    }
}
