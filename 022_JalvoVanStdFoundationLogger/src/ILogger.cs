namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// The logging calls of the Logger component, for callers that take a logger instance.
    /// </summary>
    public interface ILogger
    {
        void Log(LogTypes type, string message);
        void Log(LogTypes type, string message, Context context);
        void Log(LogTypes type, string message, params object[] parameters);
        void Log(LogTypes type, string message, Context context, params object[] parameters);
        void Log(LogTypes type, string message, ILoggable loggedDataObject);
        void Log(LogTypes type, string message, ILoggable loggedDataObject, Context context);
        bool IsLoggingEnabled(LogTypes type);
        bool IsLoggingEnabled(LogTypes type, Context context);
    }

    /// <summary>
    /// Builds the log4net logger that entries of a context are written to.
    /// </summary>
    public interface ILoggerFactory
    {
        log4net.ILog GetLogger(Context context);
    }

    /// <summary>
    /// Puts the parameters of an entry into its message.
    /// </summary>
    public interface ILoggerFormatter
    {
        string Format(string Message, params object[] args);
    }
}
