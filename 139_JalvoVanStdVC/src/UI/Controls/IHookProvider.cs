namespace JalvoVan.Std.VC.UI.Controls
{
    /// <summary>
    /// Internal interface defining the basic operations for any hook provider.
    /// </summary>
    internal interface IHookProvider
    {
        /// <summary>
        /// Returns the hook for a specific event handler.
        /// </summary>
        /// <param name="eventHandler">Event handler.</param>
        /// <param name="hookProviderInfo">Hook provider info.</param>
        /// <returns>Hook to execute.</returns>
        string GetHook(string eventHandler, string hookProviderInfo);
    }
}
