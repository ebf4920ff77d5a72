/*
 * Writes each incoming log message as one row of the LogMessages table through the database
 * helper. It also marks the sending machine's agent as having an unread error whenever a message's
 * type is "Error". Text shorter than the logging size limit goes into Message alone; longer text
 * is cut at the limit, and the rest is stored in ExtraMessage. The two helpers are either built by
 * the parameterless constructor or passed in by the second constructor.
 */
using JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Requests;
using JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts.Faults;
using JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Responses;
using JalvoVan.Std.Diagnostics.Common.Interfaces;
using JalvoVan.Std.Diagnostics.Common.Data;
using JalvoVan.Std.Diagnostics.Common.Constants;
using JalvoVan.Std.Diagnostics.Common.Configuration;
using JalvoVan.Std.Diagnostics.Common.Factories;
using JalvoVan.Std.Diagnostics.Common.Utils;
using JalvoVan.Std.Diagnostics.Common.Data.DataSets;
using JalvoVan.Std.Diagnostics.Common.Packaging;
using JalvoVan.Std.Diagnostics.Common.Agents;
using JalvoVan.Std.Diagnostics.Common.Logging;
using LoggingConstants = JalvoVan.Std.Diagnostics.Common.Constants.Logging;

namespace JalvoVan.Std.Diagnostics.Center.Services.Logging
{
    public class LogService : ILogService
    {
        /// <summary>
        /// Runs the inserts; the parameterless constructor gives it its own ConfigurationManager.
        /// </summary>
        private IDatabaseHelper databaseHelper;
        /// <summary>
        /// Receives the unread-error flag for machines that log errors.
        /// </summary>
        private IAgentManager agentManager;

        internal LogService()
        {
            IConfigurationManager configurationManager = new ConfigurationManager();
            this.databaseHelper = new DatabaseHelper(configurationManager);
            this.agentManager = new AgentManager();
        }

        /// <summary>
        /// Neither helper is checked for null here, so a null one fails at its first use in Log.
        /// </summary>
        internal LogService(IDatabaseHelper databaseHelper, IAgentManager agentManager)
        {
            this.databaseHelper = databaseHelper;
            this.agentManager = agentManager;
        }

        #region ILogService Members

        /// <summary>
        /// Messages are handled in array order, each with its own insert. A null array or a message
        /// with a null Message throws, and an empty array does nothing.
        /// </summary>
        public void Log(LogMessage[] logMessages)
        {
            foreach (LogMessage logMessage in logMessages)
            {
                // A message exactly LogMessageSize long fails this test and goes to the split
                // branch, where ExtraMessage is then stored as an empty string.
                if (logMessage.Message.Length < LoggingConstants.LogMessageSize)
                {
                    // The ? placeholders bind by position, so the argument order must follow the
                    // column list; LocalTime receives the parameter named @AgentTime. PackageName
                    // is stored empty in both branches.
                    this.databaseHelper.ExecuteNonQuery("insert into LogMessages (LocalTime, AbsoluteTime, LogType, ThreadId, ProcessId, ProcessName, MachineName, Context, PackageName, Message) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        new CommandParameter("@AgentTime", logMessage.LocalTime),
                        new CommandParameter("@AbsoluteTime", logMessage.AbsoluteTime),
                        new CommandParameter("@LogType", logMessage.LogType),
                        new CommandParameter("@ThreadId", logMessage.ThreadId),
                        new CommandParameter("@ProcessId", logMessage.ProcessId),
                        new CommandParameter("@ProcessName", logMessage.ProcessName),
                        new CommandParameter("@MachineName", logMessage.MachineName),
                        new CommandParameter("@Context", logMessage.Context),
                        new CommandParameter("@PackageName", string.Empty),
                        new CommandParameter("@Message", logMessage.Message)
                        );
                }
                else
                {
                    // The head of the text fills Message up to the limit, and the whole tail from
                    // that index on becomes ExtraMessage.
                    string message = logMessage.Message.Substring(0, LoggingConstants.LogMessageSize);
                    string extraMessage = logMessage.Message.Substring(LoggingConstants.LogMessageSize);

                    this.databaseHelper.ExecuteNonQuery("insert into LogMessages (LocalTime, AbsoluteTime, LogType, ThreadId, ProcessId, ProcessName, MachineName, Context, PackageName, Message, ExtraMessage) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        new CommandParameter("@AgentTime", logMessage.LocalTime),
                        new CommandParameter("@AbsoluteTime", logMessage.AbsoluteTime),
                        new CommandParameter("@LogType", logMessage.LogType),
                        new CommandParameter("@ThreadId", logMessage.ThreadId),
                        new CommandParameter("@ProcessId", logMessage.ProcessId),
                        new CommandParameter("@ProcessName", logMessage.ProcessName),
                        new CommandParameter("@MachineName", logMessage.MachineName),
                        new CommandParameter("@Context", logMessage.Context),
                        new CommandParameter("@PackageName", string.Empty),
                        new CommandParameter("@Message", message),
                        new CommandParameter("@ExtraMessage", extraMessage)
                        );
                }

                // This is a case-sensitive match, so "error" or "ERROR" does not flag the agent.
                // Each error message in a batch repeats the call, even for the same machine.
                if (logMessage.LogType == "Error")
                {
                    this.agentManager.SetAgentIsLastErrorRead(logMessage.MachineName, false);
                }
            }
        }

        #endregion

    }
}
