/*
 * Adapts the static Logger to the ILogger interface so code can receive a logger as an instance.
 * Every method passes its arguments unchanged to the static overload with the same parameter list
 * and returns that call's result, adding no state, filtering or formatting of its own.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
    public class LoggerWrapper : JalvoVan.Std.Foundation.Logger.ILogger
    {
        /// <summary>
        /// This is a wrapper around JalvoVan Logger, which is a static class
        /// </summary>
        /// <param name="type">type of log rocord</param>
        /// <param name="message">message to log</param>
        public void Log(LogTypes type, string message) 
        {
            Logger.Log(type, message);
        }

        /// <summary>
        /// The static overload that runs is chosen only by parameter types, so a new overload here
        /// compiles only if a static overload with the same parameter list exists.
        /// </summary>
        public void Log(LogTypes type, string message, Context context)
        {
            Logger.Log(type, message, context);
        }

        public void Log(LogTypes type, string message, object[] parameters)
        {
            Logger.Log(type, message, parameters);
        }
        public void Log(LogTypes type, string message, Context context, object[] parameters)
        {
            Logger.Log(type, message, context, parameters);
        }

        public void Log(LogTypes type, string message, ILoggable loggedDataObject)
        {
            Logger.Log(type, message, loggedDataObject);
        }
        public void Log(LogTypes type, string message, ILoggable loggedDataObject, Context context)
        {
            Logger.Log(type, message, loggedDataObject, context);
        }

        public bool IsLoggingEnabled(LogTypes type)
        {
            return Logger.IsLoggingEnabled(type);
        }

        public bool IsLoggingEnabled(LogTypes type, Context context)
        {
            return Logger.IsLoggingEnabled(type, context);
        }
    }
}
