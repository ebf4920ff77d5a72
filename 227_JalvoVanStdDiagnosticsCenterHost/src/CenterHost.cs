using System;
using System.Collections.Generic;
using System.ServiceModel;
using JalvoVan.Std.Diagnostics.Center.Services.Logging;
using JalvoVan.Std.Diagnostics.Center.Services.Management;
using JalvoVan.Std.Diagnostics.Center.Services.Packaging;
using JalvoVan.Std.Diagnostics.Center.Services.Threads;
using JalvoVan.Std.Diagnostics.Common.Configuration;
using JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Diagnostics.Common.Data;

namespace JalvoVan.Std.Diagnostics.Center.Host
{
    /// <summary>
    /// The diagnostics center: its three services at http://host:port/&lt;ServiceName&gt; and the
    /// packaging thread. The LogMessages table is created on start when the database lacks it.
    /// </summary>
    public class CenterHost
    {
        /// <summary>
        /// Because of "if not exists", Start also runs against a database that already has the
        /// table.
        /// </summary>
        public const string CreateLogMessagesTable =
            "create table if not exists LogMessages (LocalTime timestamp, AbsoluteTime timestamp, LogType varchar(20), " +
            "ThreadId integer, ProcessId integer, ProcessName varchar(260), MachineName varchar(260), Context varchar(260), " +
            "PackageName varchar(260), Message varchar(2000), ExtraMessage text)";

        /// <summary>
        /// These are the hosts opened by Start, kept so that Stop can close them.
        /// </summary>
        private readonly List<ServiceHost> hosts = new List<ServiceHost>();
        private readonly PackagingThread packagingThread = new PackagingThread();

        public void Start(string host, int port)
        {
            new DatabaseHelper(new ConfigurationManager()).ExecuteNonQuery(CreateLogMessagesTable);
            BasicHttpBinding streamed = new BasicHttpBinding();
            // Streamed transfer lets package files pass without the whole message being buffered
            // in memory.
            streamed.TransferMode = TransferMode.Streamed;
            // int.MaxValue lifts the binding's default limit of 65536 bytes per received message.
            streamed.MaxReceivedMessageSize = int.MaxValue;
            Open(typeof(AgentControlService), typeof(IAgentControlService), new BasicHttpBinding(), host, port);
            Open(typeof(PackageTransferService), typeof(IPackageTransferService), streamed, host, port);
            // Log messages are buffered, not streamed, but they may also exceed the default size
            // limit.
            Open(typeof(LogService), typeof(ILogService), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, host, port);
            packagingThread.Start();
        }

        private void Open(Type service, Type contract, BasicHttpBinding binding, string host, int port)
        {
            ServiceHost serviceHost = new ServiceHost(service);
            serviceHost.AddServiceEndpoint(contract, binding, string.Format("http://{0}:{1}/{2}", host, port, service.Name));
            serviceHost.Open();
            hosts.Add(serviceHost);
        }

        public void Stop()
        {
            packagingThread.Stop();
            foreach (ServiceHost serviceHost in hosts)
                serviceHost.Close();
            // Clearing the list lets a later Start fill it with new hosts without closed ones
            // being closed again.
            hosts.Clear();
        }
    }
}
