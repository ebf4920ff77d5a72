namespace JalvoVan.Std.Bom.Interfaces
{
    /// <summary>
    /// The interface provide methods to to conduct with long time operation.
    /// </summary>
    public interface IApplicationMessagesProcessor
    {
        /// <summary>
        /// Called during long operations so the host can process pending messages.
        /// </summary>
        void DoEvents();
    }
}
