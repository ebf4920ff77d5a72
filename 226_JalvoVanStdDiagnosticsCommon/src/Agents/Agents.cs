/*
 * Keeps the center's view of agent machines in process-wide static state: a case-insensitive
 * dictionary of agents by machine name and a data set of queued commands. Each is guarded by
 * locking the collection itself, so every AgentManager instance sees the same agents and the same
 * queue. Registration stores an Agent and gives it an id, while keep-alive and the error-read flag
 * update the stored agent. Commands are added per machine and taken back one at a time, oldest
 * first, by GetNextCommand.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Diagnostics.Common.Data.DataSets;
using JalvoVan.Std.Diagnostics.Common.Interfaces;
using JalvoVan.Std.Diagnostics.Common.Logging;

namespace JalvoVan.Std.Diagnostics.Common.Agents
{
    /// <summary>A machine that runs the diagnostics agent.</summary>
    public class Agent : IAgent
    {
        /// <summary>
        /// Takes every value as given; AgentManager.RegisterAgent overwrites AgentId, and
        /// LoggerInfo is set only through its property.
        /// </summary>
        public Agent(int agentId, int groupId, string machineName, string machineIP, string osVersion, DateTime creationTime,
            DateTime registerTime, DateTime lastKeepAliveTime, DateTime lastApplicationActivityTime, string lastError,
            bool isLastErrorRead, string description)
        {
            AgentId = agentId;
            GroupId = groupId;
            MachineName = machineName;
            MachineIP = machineIP;
            OsVersion = osVersion;
            CreationTime = creationTime;
            RegisterTime = registerTime;
            LastKeepAliveTime = lastKeepAliveTime;
            LastApplicationActivityTime = lastApplicationActivityTime;
            LastError = lastError;
            IsLastErrorRead = isLastErrorRead;
            Description = description;
        }

        public int AgentId { get; set; }
        public int GroupId { get; set; }
        public string MachineName { get; set; }
        public string MachineIP { get; set; }
        public string OsVersion { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime RegisterTime { get; set; }
        public DateTime LastKeepAliveTime { get; set; }
        public DateTime LastApplicationActivityTime { get; set; }
        public string LastError { get; set; }
        public bool IsLastErrorRead { get; set; }
        public string Description { get; set; }
        public LoggerInfo LoggerInfo { get; set; }
    }

    /// <summary>
    /// The agents the center knows, by machine name, and the commands queued for them; one set per
    /// process, shared by every manager instance (the services create one per call).
    /// </summary>
    public class AgentManager : IRawAgentManager
    {
        /// <summary>
        /// OrdinalIgnoreCase makes "PC1" and "pc1" the same agent, both in lookups and when a
        /// registration replaces the entry.
        /// </summary>
        private static readonly Dictionary<string, IAgent> agents = new Dictionary<string, IAgent>(StringComparer.OrdinalIgnoreCase);
        private static readonly AgentCommandsDS commands = new AgentCommandsDS();
        /// <summary>
        /// The last id handed out; it starts at 0, so the first new machine gets 1, and it is
        /// changed only under the agents lock.
        /// </summary>
        private static int lastAgentId;

        public IAgent GetAgent(string machineName)
        {
            lock (agents)
            {
                IAgent agent;
                // An unknown machine name gives null rather than an exception, and callers check
                // for it.
                return agents.TryGetValue(machineName, out agent) ? agent : null;
            }
        }

        /// <summary>A machine that registers again keeps its id.</summary>
        public void RegisterAgent(IAgent agent)
        {
            lock (agents)
            {
                // GetAgent takes the same lock again, which the monitor allows for the thread
                // already holding it, so the lookup and the replacement are one step. The cast
                // below requires an Agent, because IAgent exposes AgentId only for reading.
                // Example: "PC1" registers and gets 1, "PC2" gets 2, then "pc1" registers again
                // and keeps 1 while its new object replaces the old one.
                IAgent known = GetAgent(agent.MachineName);
                ((Agent)agent).AgentId = known == null ? ++lastAgentId : known.AgentId;
                agents[agent.MachineName] = agent;
            }
        }

        public void KeepAliveAgent(IAgent agent)
        {
            IAgent known = GetAgent(agent.MachineName);
            // A keep-alive from a machine that never registered fails; only the keep-alive time is
            // copied onto the stored agent, and the rest of the passed agent is ignored.
            if (known == null)
                throw new InvalidOperationException("Agent " + agent.MachineName + " is not registered");
            known.LastKeepAliveTime = agent.LastKeepAliveTime;
        }

        public void SetAgentIsLastErrorRead(string machineName, bool isRead)
        {
            IAgent known = GetAgent(machineName);
            // An unknown machine is ignored here, unlike in KeepAliveAgent.
            if (known != null)
                known.IsLastErrorRead = isRead;
        }

        /// <summary>Queues a command (with its parameters) for the agent of that machine.</summary>
        public void AddCommand(string machineName, string command, string parameters)
        {
            lock (commands)
            {
                // Rows keep their insertion order, which GetNextCommand relies on to hand out the
                // oldest command first.
                commands.AgentCommands.AddAgentCommandsRow(machineName, command, parameters);
            }
        }

        /// <summary>Takes the oldest command queued for the agent; the result is empty when none is.</summary>
        public AgentCommandsDS GetNextCommand(IAgent agent)
        {
            AgentCommandsDS next = new AgentCommandsDS();
            lock (commands)
            {
                // Scans from the oldest row; the first row for the agent's machine, compared
                // case-insensitively like the dictionary, is copied into the result and removed
                // from the queue.
                foreach (AgentCommandsDS.AgentCommandsRow row in commands.AgentCommands.Rows)
                {
                    if (string.Equals(row.MachineName, agent.MachineName, StringComparison.OrdinalIgnoreCase))
                    {
                        next.AgentCommands.AddAgentCommandsRow(row.MachineName, row.Command, row.Parameters);
                        commands.AgentCommands.Rows.Remove(row);
                        // Leaving the loop right after Remove ends the enumeration of the row
                        // collection it just changed and takes one command per call.
                        break;
                    }
                }
            }
            // A fresh data set is returned, so the caller never holds rows of the shared queue;
            // with nothing queued, its table has zero rows.
            return next;
        }
    }
}
