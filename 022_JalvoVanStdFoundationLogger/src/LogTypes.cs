namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// The level of a log entry; each logger enables or disables every level on its own. The
    /// components name the levels in several ways, so the other names share the four values.
    /// </summary>
    public enum LogTypes
    {
        Debug,
        Warning,
        Error,
        Information,

        Trace = Debug, Method = Debug, DEBUG = Debug, logDebug = Debug,
        WARNING = Warning, logWarning = Warning,
        Critical = Error, Panic = Error, ERROR = Error, LOG_ERROR = Error, logError = Error,
        Info = Information, InformationLog = Information, INFO = Information, LOG = Information, logInformation = Information
    }
}
