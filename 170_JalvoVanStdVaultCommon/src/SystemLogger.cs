/*
 * Static logging facade over the foundation Logger that tags every entry with the
 * "JalvoVan.Std.Vault.Common" context. The static constructor calls Logger.Init before the first
 * member runs, so callers need no setup call. Each Write method maps to one log level, with one
 * overload taking format parameters and one without.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Vault.Common
{
    public sealed class SystemLogger
    {
        static SystemLogger()
        {
            Logger.Init();
        }

        private static readonly Context context = new Context("JalvoVan.Std.Vault.Common");
        /// <summary>
        /// WriteLine logs this 80-character rule of '=' at Debug level to separate blocks of
        /// entries.
        /// </summary>
        private static readonly string line = new string('=', 80);

        public static void WriteLine()
        {
            Logger.Log(LogTypes.Debug, line, context);
        }

        public static void WriteDebug(string message, params object[] parameters)
        {
            Logger.Log(LogTypes.Debug, message, context, parameters);
        }

        public static void WriteDebug(string message)
        {
            Logger.Log(LogTypes.Debug, message, context);
        }

        public static void WriteWarning(string message, params object[] parameters)
        {
            Logger.Log(LogTypes.Warning, message, context, parameters);
        }

        public static void WriteWarning(string message)
        {
            Logger.Log(LogTypes.Warning, message, context);
        }

        public static void WriteError(string message, params object[] parameters)
        {
            Logger.Log(LogTypes.Error, message, context, parameters);
        }

        public static void WriteError(string message)
        {
            Logger.Log(LogTypes.Error, message, context);
        }

        /// <summary>
        /// Lets a caller skip building an expensive debug message when Debug logging is off for
        /// this context.
        /// </summary>
        public static bool IsDebugEnabled
        {
            get
            {
                return Logger.IsLoggingEnabled(LogTypes.Debug, context);
            }
        }
    }
}
