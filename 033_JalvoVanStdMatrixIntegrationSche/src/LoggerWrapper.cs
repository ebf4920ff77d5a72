using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Making an adpater to current JalvoVan Logger object
    /// </summary>
    public class LoggerWrapper : ILogger
    {
        /// <summary>
        /// Logger implementation for logging a message with the chosen level.
        /// </summary>
        public void Log(LogTypes type, string message)
        {
            // Holds no state. Every overload passes its arguments unchanged to the static Logger,
            // so level filtering, formatting and output all happen there.
            Logger.Log(type, message);        
        }

        /// <summary>
        /// Logger implementation for logging a message with the choesn level & context
        /// </summary>
        /// <param name="type"></param>
        /// <param name="message"></param>
        /// <param name="context"></param>
        public void Log(LogTypes type, string message, Context context)
        {
            Logger.Log(type, message, context);
        }

        /// <summary>
        /// Logger implementation for formating and loging message.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="message"></param>
        public void Log(LogTypes type, string message, object[] parameters)
        {
            // The parameters array is passed as is. Matching it against placeholders in the
            // message is the static Logger's work.
            Logger.Log(type, message, parameters);            
        }

        /// <summary>
        /// Logger implementation for formating and loging message with the chosen level and context.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="message"></param>
        /// <param name="context"></param>
        public void Log(LogTypes type, string message, Context context, object[] parameters)
        {
            Logger.Log(type, message, context, parameters);                        
        }

        /// <summary>
        /// Logger implementation for logging message with the chosen level and context, as well as a message objcet.
        /// </summary>
        public void Log(LogTypes type, string message, ILoggable loggedDataObject)
        {
            // The ILoggable object goes to the static Logger as given. This wrapper does not read
            // it or turn it into text.
            Logger.Log(type, message, loggedDataObject);
        }

        /// <summary>
        /// Logger implementation for logging message with the chosen level and context, as well as a message objcet with the chosen context.
        /// </summary>
        public void Log(LogTypes type, string message, ILoggable loggedDataObject, Context context)
        {
            Logger.Log(type, message, loggedDataObject, context);
        }

        /// <summary>
        /// Logger implementation for checking if logging is enable for the chosen level.
        /// </summary>
        public bool IsLoggingEnabled(LogTypes type)
        {
            // Lets callers skip building costly messages for levels that are switched off. The
            // answer comes from the static Logger each time.
            return Logger.IsLoggingEnabled(type);   
        }

        /// <summary>
        /// Logger implementation for checking if logging is enable for the chosen level & context.
        /// </summary>
        public bool IsLoggingEnabled(LogTypes type, Context context)
        {
            return Logger.IsLoggingEnabled(type, context);   
        }
    }
}
