namespace JalvoVan.Std.Sequence.Service.Interfaces
{
    using JalvoVan.Std.Sequence.Service.Common.Interfaces;
    using JalvoVan.Std.Sequence.Service.Configuration;

    /// <summary>
    /// Server's configuration interface
    /// </summary>
    public interface IServerConfiguration
    {
        /// <summary>
        /// Gets or sets the server data.
        /// </summary>
        ServerConfigurationData ServerData { get; set; }

        /// <summary>
        /// Gets the common data.
        /// </summary>
        /// <value>The common data.</value>
        ICommonConfiguration CommonData { get; }
    }
}
