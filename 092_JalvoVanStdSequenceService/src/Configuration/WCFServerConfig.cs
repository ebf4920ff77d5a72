namespace JalvoVan.Std.Sequence.Service.Configuration
{
    /// <summary>
    /// The wcf server config.
    /// </summary>
    public sealed class WcfServerConfig
    {
        /// <summary>
        /// Gets or sets the entire section.
        /// </summary>
        public string EntireSection { get; set; }
    }
}
