using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Client.VaultProcessor
{
    /// <summary>
    /// Logger for JalvoVan.Std.Client.VaultProcessor assembly.
    /// </summary>
    public sealed class SystemLogger
    {
        private static readonly Context context;

        /// <summary>
        /// The static constructor runs once, before the first use of any member, so the context
        /// exists and Logger.Init has run before any write or IsDebugEnabled check.
        /// </summary>
        static SystemLogger()
        {
            // Every entry written through this class is tagged with this assembly-name context,
            // and the debug check uses the same context.
            context = new Context("JalvoVan.Std.Client.VaultProcessor");
            Logger.Init();
        }

        /// <summary>
        /// Creates a log with the "Debug" severity
        /// </summary>
        /// <param name="message">A debug message</param>
        /// <param name="parameters">Optional: parameters</param>
        public static void WriteDebug(string message, params object[] parameters)
        {
            // The parameters are handed to Logger unchanged; this class does no formatting of its
            // own.
            Logger.Log(LogTypes.Debug, message, context, parameters);
        }

        /// <summary>
        /// Creates a log with the "Debug" severity
        /// </summary>
        /// <param name="message">A debug message</param>
        public static void WriteDebug(string message)
        {
            Logger.Log(LogTypes.Debug, message, context);
        }

        /// <summary>
        /// Creates a log with the "Warning" severity
        /// </summary>
        /// <param name="message">A warning message</param>
        /// <param name="parameters">Optional: parameters</param>
        public static void WriteWarning(string message, params object[] parameters)
        {
            Logger.Log(LogTypes.Warning, message, context, parameters);
        }

        /// <summary>
        /// Creates a log with the "Warning" severity
        /// </summary>
        /// <param name="message">A warning message</param>
        public static void WriteWarning(string message)
        {
            Logger.Log(LogTypes.Warning, message, context);
        }

        /// <summary>
        /// Creates a log with the "Error" severity
        /// </summary>
        /// <param name="message">An error message</param>
        /// <param name="parameters">Optional: parameters</param>
        public static void WriteError(string message, params object[] parameters)
        {
            Logger.Log(LogTypes.Error, message, context, parameters);
        }

        /// <summary>
        /// Creates a log with the "Error" severity
        /// </summary>
        /// <param name="message">An error message</param>
        public static void WriteError(string message)
        {
            Logger.Log(LogTypes.Error, message, context);
        }

        /// <summary>
        /// Check if logging is enabled for "Debug" severity
        /// </summary>
        public static bool IsDebugEnabled => Logger.IsLoggingEnabled(LogTypes.Debug, context);
    }
}
