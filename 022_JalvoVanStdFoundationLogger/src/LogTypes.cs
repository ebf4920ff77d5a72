namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// The level of a log entry; each logger enables or disables every level on its own.
    /// </summary>
    public enum LogTypes
    {
        Debug,
        Warning,
        Error,
        Information
    }
}
