using System;
using System.Diagnostics;

namespace JalvoVan.Std.Gateway.Infrastructure
{
    /// <summary>
    ///  A small class helper using arount the EventLog Object.
    ///  
    /// </summary>
    public sealed class MiniEventLog
    {
        /// <summary>
        /// holds the single Event Log 
        /// </summary>
        public EventLog m_EventLog = null;

       

        /// <summary>
        /// Binds the event log of the local machine to the given source
        /// </summary>
        /// <param name="source"></param>
        public MiniEventLog(string source)
        {
            // "." is the local machine, and entries are written under the given source name.
            m_EventLog = new System.Diagnostics.EventLog(string.Empty, ".", source);
        }

        /// <summary>
        /// Log error should be use for include information logged messages
        /// From the errors that non Object Exception internal code will call - the real exception will be thrown 
        /// But this function is use for loging
        /// </summary>
        public void LogError(string message)
        {
            m_EventLog.WriteEntry(message, EventLogEntryType.Error);

        }

        /// <summary>
        /// Log error should be use for include information logged messages
        /// From the errors that non Object Exception internal code will call - the real exception will be thrown 
        /// But this function is use for loging
        /// </summary>
        public void LogError(string message, string info)
        {
            // info must not be null, or Trim throws before anything is written. The layout is
            // message, newline, trimmed info, newline. For example, ("Failed", " at X ") gives
            // "Failed\nat X\n".
            m_EventLog.WriteEntry(message + "\n" + info.Trim() + "\n", EventLogEntryType.Error);

        }



        /// <summary>
        /// Log error should be use for include information logged messages
        /// From the errors that non Object Exception internal code will call - the real exception will be thrown 
        /// But this function is use for loging
        /// </summary>
        public void LogError(Exception e)
        {
            // StackTrace is null for an exception that was never thrown; it is logged as empty.
            LogError(e.Message, e.StackTrace ?? string.Empty);
        }

        /// <summary>
        /// Log error should be use for include information logged messages
        /// From the errors that non Object Exception internal code will call - the real exception will be thrown 
        /// But this function is use for loging
        /// </summary>
        public void LogErrorAndThrowNew(string message)
        {
            m_EventLog.WriteEntry(message, EventLogEntryType.Error);
            // The entry is written before throwing, so the event log keeps the text even if the
            // caller only sees a plain Exception.
            throw new Exception(message);
        }

        /// <summary>
        /// Log error should be use for include information logged messages
        /// From the errors that non Object Exception internal code will call - the real exception will be thrown 
        /// But this function is use for loging
        /// </summary>
        public void LogErrorAndThrow(Exception e)
        {
            LogError(e.Message, e.StackTrace ?? string.Empty);
            throw e;
        }


        /// <summary>
        /// Log warning that will be logged into the event log
        /// </summary>
        public void LogWarning(string message)
        {
            m_EventLog.WriteEntry(message, EventLogEntryType.Warning);

        }

        public void LogWarning(string message, string info)
        {
            // Uses the same layout and the same non-null info rule as the error overload.
            m_EventLog.WriteEntry(message + "\n" + info.Trim() + "\n", EventLogEntryType.Warning);
        }

        public void LogWarningAndThrowNew(string message)
        {
            m_EventLog.WriteEntry(message, EventLogEntryType.Warning);
            // Logged at warning level, yet the call still always ends in an exception.
            throw new Exception(message);
        }

        public void DebugWarning(string message)
        {
        }

        /// <summary>
        /// Log information that will be logged into the event log
        /// </summary>
        public void LogInformation(string message)
        {
            m_EventLog.WriteEntry(message, EventLogEntryType.Information);
        }



        public void LogInformation(string message, string info)
        {
            m_EventLog.WriteEntry(message + "\n" + info.Trim() + "\n", EventLogEntryType.Information);
        }


        public void DebugInformation(string message)
        {
            
        }
    }
}
