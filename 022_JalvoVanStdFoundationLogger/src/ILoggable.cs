namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// An object that can put its own data into a log entry.
    /// </summary>
    public interface ILoggable
    {
        string GetLoggedDataAsString();
    }
}
