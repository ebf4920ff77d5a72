/*
 * Passes each logging call straight to the static Logger, which gives the manager an ILogger that
 * can be replaced through Create.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    public class LoggerWrapper : ILogger {
        public void Log(LogTypes type, string message) {
            Logger.Log(type, message);
        }

        public void Log(LogTypes type, string message, Context context) {
            Logger.Log(type, message, context);
        }

        public void Log(LogTypes type, string message, object[] parameters) {
            Logger.Log(type, message, parameters);
        }

        /// <summary>
        /// The manager uses this overload, passing messages with {0} placeholders together with the
        /// values in parameters.
        /// </summary>
        public void Log(LogTypes type, string message, Context context, object[] parameters) {
            Logger.Log(type, message, context, parameters);
        }

        public void Log(LogTypes type, string message, ILoggable loggedDataObject) {
            Logger.Log(type, message, loggedDataObject);
        }

        public void Log(LogTypes type, string message, ILoggable loggedDataObject, Context context) {
            Logger.Log(type, message, loggedDataObject, context);
        }


        /// <summary>
        /// Lets callers skip building the parameter array when the level is off, as the manager
        /// does before it logs a session change.
        /// </summary>
        public bool IsLoggingEnabled(LogTypes type) {
            return Logger.IsLoggingEnabled(type);
        }

        public bool IsLoggingEnabled(LogTypes type, Context context) {
            return Logger.IsLoggingEnabled(type, context);
        }
    }
}
