namespace JalvoVan.Std.Filters.Interfaces
{
    /// <summary>
    /// Represents the filter NLS translator..
    /// </summary>
    public interface IFilterNlsTranslator
    {
        /// <summary>
        /// Translate passed message..
        /// </summary>
        /// <param name="messageId">The message name..</param>
        /// <param name="defaultTranslation">The default translation..</param>
        /// <returns>The translated message..</returns>
        string Translate(string messageId, string defaultTranslation);
    }
}
