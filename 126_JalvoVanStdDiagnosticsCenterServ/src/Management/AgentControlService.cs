/*
 * Serves calls from agents: keep-alive polling that returns at most one pending command,
 * registration of an agent with its logger settings, and export of a named package on the center
 * through a processor built by a factory. Keep-alive and registration each build a fresh Agent
 * from request fields and hand it to the raw agent manager.
 */
using System;
using JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Requests;
using JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Responses;
using JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts.Faults;
using JalvoVan.Std.Diagnostics.Common.Agents;
using JalvoVan.Std.Diagnostics.Common.Interfaces;
using JalvoVan.Std.Diagnostics.Common.Data.DataSets;
using JalvoVan.Std.Diagnostics.Common.Factories;
using JalvoVan.Std.Diagnostics.Common.Packaging;

namespace JalvoVan.Std.Diagnostics.Center.Services.Management
{
    public class AgentControlService : IAgentControlService
    {
        private IRawAgentManager agentManager;

        internal AgentControlService()
        {
            this.agentManager = new AgentManager();
        }

        internal AgentControlService(IAgentManager agentManager)
        {
            // The injected manager must also implement IRawAgentManager. Otherwise the cast yields
            // null, and every later call throws NullReferenceException.
            this.agentManager = agentManager as IRawAgentManager;
        }

        #region IAgentControlService Members

        public KeepAliveResponse KeepAlive(KeepAliveRequest request)
        {
            IAgent agent = new Agent(-1, -1, request.MachineName, null, null, DateTime.Now, DateTime.Now, DateTime.Now, request.LastApplicationActivityTime, null, false, string.Empty);
            // The next command is looked up before the keep-alive is recorded for the agent.
            AgentCommandsDS nextCommand = this.agentManager.GetNextCommand(agent);

            string command = string.Empty;
            string parameters = string.Empty;

            // Only the first row is sent; with no rows, both command and parameters stay empty
            // strings.
            if (nextCommand.AgentCommands.Count > 0)
            {
                command = nextCommand.AgentCommands[0].Command;
                parameters = nextCommand.AgentCommands[0].Parameters;
            }

            // Stamped with the center's own clock, not a time from the request.
            KeepAliveResponse response = new KeepAliveResponse(DateTime.Now, command, parameters);
            this.agentManager.KeepAliveAgent(agent);
            return response;
        }

        public void Register(RegisterRequest request)
        {
            IAgent agent = new Agent(-1, -1, request.MachineName, request.MachineIP, request.OsVersion, DateTime.Now, request.RegisterTime, DateTime.Now, DateTime.Now, String.Empty, false, string.Empty);
            // A null LoggerInfo in the request throws here, before the agent is registered.
            agent.LoggerInfo = request.LoggerInfo.Clone();
            this.agentManager.RegisterAgent(agent);
        }

        public void UpdatePackage(UpdatePackageRequest request)
        {
            PackageProcessorFactory packageProcessorFactory = new PackageProcessorFactory();

            ExportPackageProcessorRequest packageProcessorRequest = new ExportPackageProcessorRequest(request.ExecutionHandler, request.PackageName, request.MachineName);
            IPackageProcessor packageProcessor = packageProcessorFactory.Create(packageProcessorRequest);
            packageProcessor.CenterExport();
        }

        #endregion
    }
}
