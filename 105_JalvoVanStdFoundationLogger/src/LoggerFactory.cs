using log4net;

namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// This class constructs the needed entities for passing the logging by the Logger component.
    /// This class is a logger factory for the log4net component.
    /// This is the defined logger factory for the Logger component from the configuration file.
    /// </summary>
    public class LoggerFactory : ILoggerFactory
    {


        /// <summary>
        /// The constructor do nothing.
        /// </summary>
        public LoggerFactory()
        {
        }

        /// <summary>
        /// Extracts the logger from the context.
        /// </summary>
        /// <param name="context">The contexts through which the logging is sent from.</param>
        /// <returns>The logger with the given name.</returns>
        public ILog GetLogger(Context context)
        {
            // An empty or null name falls back to a logger named after LoggerFactory itself, so
            // all unnamed contexts share one logger. A null context throws here.
            if (null == context.Name || 0 == context.Name.Length)
            {
                return LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            }
            else
            {
                return LogManager.GetLogger(context.Name);
            }
        }
    }
}
