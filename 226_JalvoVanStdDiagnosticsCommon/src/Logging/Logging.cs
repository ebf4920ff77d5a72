using System;
using System.Runtime.Serialization;

namespace JalvoVan.Std.Diagnostics.Common.Logging
{
    /// <summary>One log line of an agent machine.</summary>
    [DataContract]
    public class LogMessage
    {
        [DataMember] public DateTime LocalTime { get; set; }
        [DataMember] public DateTime AbsoluteTime { get; set; }
        [DataMember] public string LogType { get; set; }
        [DataMember] public int ThreadId { get; set; }
        [DataMember] public int ProcessId { get; set; }
        [DataMember] public string ProcessName { get; set; }
        [DataMember] public string MachineName { get; set; }
        [DataMember] public string Context { get; set; }
        [DataMember] public string Message { get; set; }
    }

    /// <summary>How an agent's logger is set: the log types and contexts it sends.</summary>
    [DataContract]
    public class LoggerInfo
    {
        [DataMember] public string LogTypes { get; set; }
        [DataMember] public string Contexts { get; set; }

        public LoggerInfo Clone()
        {
            return (LoggerInfo)MemberwiseClone();
        }
    }
}

namespace JalvoVan.Std.Diagnostics.Common.Constants
{
    public static class Logging
    {
        /// <summary>The length of the Message column; the rest goes to ExtraMessage.</summary>
        public const int LogMessageSize = 2000;
    }

    public static class Packaging
    {
        /// <summary>The execution handlers that run on the agents, whose results are kept per machine.</summary>
        public static readonly string[] AgentExecutionHandlers = { "LogFiles", "SystemInformation" };
    }
}
