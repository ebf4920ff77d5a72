/*
 * Runs the vault server as a Windows service. OnStart opens six WCF service hosts one after
 * another, each on an HTTP and an HTTPS base address built from HostConfiguration. It then loads
 * each configured replica and, if enabled, starts the thumbnail thread. OnStop closes the hosts
 * and stops that thread, but only if OnStart finished without an exception. If startup throws, the
 * error is logged and a thread-pool work item stops the service through the service controller
 * after a delay.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.ComponentModel;
using System.Net;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Threading;
using JalvoVan.Std.Vault.Common;
using JalvoVan.Std.Vault.Server.Wcf;
using JalvoVan.Std.Vault.Services.Utilities;
using JalvoVan.Std.Vault.Services.FileOperations;
using System.Net.Security;
using JalvoVan.Std.Vault.Services.Thumbnails;

namespace JalvoVan.Std.Vault.Server.Host
{
    public class VaultService : ServiceBase
    {
        #region Constants and fields

        private ServiceHost vaultOperationsServiceHost;
        private ServiceHost vaultOperationsServiceTextHost;
        private ServiceHost vaultTransactionsServiceHost;
        private ServiceHost vaultSessionsServiceHost;
        private ServiceHost vaultFileTransferServiceHost;
        private ServiceHost vaultFileTransferServiceTextHost;
        /// <summary>
        /// Set only in OnStart's catch block. Once it is true, OnStop does nothing and shutdown is
        /// left to StopFailedService.
        /// </summary>
        private bool failedToStart;
        private IContainer components;
        /// <summary>
        /// OnStart starts it and OnStop stops it, each only when
        /// ThumbnailConfiguration.IsThumbnailsGenerationEnabled is true, so both reads of that flag
        /// must agree for a started thread to be stopped.
        /// </summary>
        private readonly ThumbnailThread thumbnailThread = new ThumbnailThread();
        private readonly HostConfiguration hostConfiguration = new HostConfiguration();

        #endregion

        #region C'tor

        public VaultService()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        protected override void OnStart(string[] args)
        {
            SystemLogger.WriteLine();

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // This callback is process-wide and applies to certificates presented to outgoing
            // HTTPS connections made through ServicePointManager, not to the hosts opened below.
            ServicePointManager.ServerCertificateValidationCallback = WarningRemotveHttps;

            try
            {
                SystemLogger.WriteDebug("Vault services starting on host ({0}), port ({1}), SSL port({2})", hostConfiguration.Host, hostConfiguration.Port, hostConfiguration.SslPort);
                vaultOperationsServiceHost = new ServiceHost(typeof(VaultFileOperationService), new Uri(
                    string.Format("http://{0}:{1}/VaultFileOperationService", hostConfiguration.Host, hostConfiguration.Port)),
                new Uri(string.Format("https://{0}:{1}/VaultFileOperationService", hostConfiguration.Host, hostConfiguration.SslPort)));
                // If Open throws, for example when an address cannot be bound, control jumps to
                // the catch block and skips every later host, InitializeVaults and the thumbnail
                // thread.
                vaultOperationsServiceHost.Open();

                vaultOperationsServiceTextHost = new ServiceHost(typeof(VaultFileOperationServiceText), new Uri(
                    string.Format("http://{0}:{1}/VaultFileOperationServiceText", hostConfiguration.Host, hostConfiguration.Port)),
                    new Uri(string.Format("https://{0}:{1}/VaultFileOperationServiceText", hostConfiguration.Host, hostConfiguration.SslPort)));
                vaultOperationsServiceTextHost.Open();

                SystemLogger.WriteDebug("Vault file operations service host started");
                vaultTransactionsServiceHost = new ServiceHost(typeof(VaultTransactionOperationService), new Uri(
                    string.Format("http://{0}:{1}/VaultTransactionOperationService", hostConfiguration.Host, hostConfiguration.Port)),
                    new Uri(string.Format("https://{0}:{1}/VaultTransactionOperationService", hostConfiguration.Host, hostConfiguration.SslPort)));
                vaultTransactionsServiceHost.Open();

                SystemLogger.WriteDebug("Vault transactions service host started");

                vaultFileTransferServiceHost = new ServiceHost(typeof(VaultFileTransferOperationService),
                    new Uri(
                        string.Format("http://{0}:{1}/VaultFileTransferOperationService", hostConfiguration.Host, hostConfiguration.Port)),
                    new Uri(string.Format("https://{0}:{1}/VaultFileTransferOperationService", hostConfiguration.Host, hostConfiguration.SslPort)));
                vaultFileTransferServiceHost.Open();

                vaultFileTransferServiceTextHost = new ServiceHost(typeof(VaultFileTransferOperationServiceText),
                     new Uri(
                        string.Format("http://{0}:{1}/VaultFileTransferOperationServiceText", hostConfiguration.Host, hostConfiguration.Port)),
                    new Uri(string.Format("https://{0}:{1}/VaultFileTransferOperationServiceText", hostConfiguration.Host, hostConfiguration.SslPort)));
                vaultFileTransferServiceTextHost.Open();
                SystemLogger.WriteDebug("Vault file transfer service host started");

                vaultSessionsServiceHost =
                       new ServiceHost(typeof(VaultSessionOperationService),
                                       new Uri(string.Format("http://{0}:{1}/VaultSessionOperationService", hostConfiguration.Host, hostConfiguration.Port)),
                                       new Uri(string.Format("https://{0}:{1}/VaultSessionOperationService", hostConfiguration.Host, hostConfiguration.SslPort)));
                vaultSessionsServiceHost.Open();

                SystemLogger.WriteDebug("Vault sessions service host started");
                SystemLogger.WriteDebug("Vault server started");

                // Runs only after all six hosts have opened. Its own failures are caught inside
                // it, so they never set failedToStart.
                InitializeVaults();

                if (ThumbnailConfiguration.IsThumbnailsGenerationEnabled)
                {
                    thumbnailThread.Start();
                }

                SystemLogger.WriteLine();
            }
            catch (Exception ex)
            {
                SystemLogger.WriteError("Failed to start vault server: {0}", ex.ToString());
                failedToStart = true;
                // Queued rather than called here because the service controller still reports
                // StartPending until OnStart returns. The work item waits for the service to reach
                // Running instead.
                ThreadPool.QueueUserWorkItem(StopFailedService);
            }
        }

        /// <summary>
        /// Logs the exception object of any exception no other code caught in this AppDomain.
        /// Logging it does not keep the process from terminating. When the event arguments are
        /// null, the current stack trace is logged instead.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e == null)
            {
                SystemLogger.WriteError("Unhandled exception occured: {0}", new StackTrace().ToString());
                return;
            }

            SystemLogger.WriteError("Unhandled exception occured: {0}", e.ExceptionObject.ToString());
        }

        /// <summary>
        /// Closes the hosts roughly in reverse of their opening order, starting with the sessions
        /// host that was opened last. A host already in the Closed state is skipped.
        /// </summary>
        protected override void OnStop()
        {
            if (!failedToStart)
            {
                SystemLogger.WriteLine();

                if (vaultSessionsServiceHost.State != CommunicationState.Closed)
                    vaultSessionsServiceHost.Close();
                SystemLogger.WriteDebug("Vault sessions service host stopped");

                if (vaultFileTransferServiceTextHost.State != CommunicationState.Closed)
                    vaultFileTransferServiceTextHost.Close();
                if (vaultFileTransferServiceHost.State != CommunicationState.Closed)
                    vaultFileTransferServiceHost.Close();
                SystemLogger.WriteDebug("Vault file transfer service host stopped");

                if (vaultTransactionsServiceHost.State != CommunicationState.Closed)
                    vaultTransactionsServiceHost.Close();
                SystemLogger.WriteDebug("Vault transactions service host stopped");

                if (vaultOperationsServiceHost.State != CommunicationState.Closed)
                    vaultOperationsServiceHost.Close();

                if (vaultOperationsServiceTextHost.State != CommunicationState.Closed)
                    vaultOperationsServiceTextHost.Close();

                if (ThumbnailConfiguration.IsThumbnailsGenerationEnabled)
                {
                    thumbnailThread.Stop();
                }

                SystemLogger.WriteDebug("Vault operations service host stopped");
                SystemLogger.WriteDebug("Vault server stopped");
                SystemLogger.WriteLine();
            }
        }

        /// <summary>
        /// OnStart never reads its args parameter, so passing null is accepted.
        /// </summary>
        internal void StartVault()
        {
            OnStart(null);
        }

        internal void StopVault()
        {
            OnStop();
        }

        /// <summary>
        /// Waits five seconds so that OnStart has returned and the service has reached Running,
        /// then stops the service named "VaultService", the same name InitializeComponent sets. In
        /// any other state it does nothing.
        /// </summary>
        private static void StopFailedService(object state)
        {
            Thread.Sleep(5000);
            ServiceController serviceController = new ServiceController("VaultService");
            if (serviceController.Status == ServiceControllerStatus.Running)
            {
                serviceController.Stop();
            }
        }

        /// <summary>
        /// Reads the replica ids from the system configuration and calls VaultHelper.IsLocalVault
        /// with the argument 1 for each one. An exception ends the loop at that id and is logged
        /// only as a warning, so startup carries on.
        /// </summary>
        private static void InitializeVaults()
        {
            try
            {
                StringCollection replicaIdsFromSystemConfiguration = DatabaseReplicationsHelper.GetReplicaIdsFromSystemConfiguration();

                foreach (string replicaId in replicaIdsFromSystemConfiguration)
                {
                    SystemLogger.WriteDebug("Loading data model of  database Id: {0}", replicaId);
                    VaultHelper.IsLocalVault(replicaId, 1);
                }
            }
            catch (Exception exception)
            {
                SystemLogger.WriteWarning("Intialization failed: {0}", exception.ToString());
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "VaultService";
        }

        /// <summary>
        /// Logs a warning on every validation and accepts the certificate only when SslPolicyErrors
        /// is None, so a name mismatch, a chain error or a missing certificate rejects the
        /// connection.
        /// </summary>
        private static bool WarningRemotveHttps(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            SystemLogger.WriteWarning("Server certificate validation");
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        #endregion

        #endregion
    }
}
