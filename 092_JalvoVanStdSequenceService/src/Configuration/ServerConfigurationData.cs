namespace JalvoVan.Std.Sequence.Service.Configuration
{
    using System.Collections.Generic;

    /// <summary>
    /// The server configuration data.
    /// </summary>
    public sealed class ServerConfigurationData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfigurationData"/> class.
        /// </summary>
        public ServerConfigurationData()
        {
            // Both members are created up front because parsing writes into them directly instead
            // of assigning new instances.
            this.WcfServerConfigData = new WcfServerConfig();
            // The dictionary is keyed by provider name, so Add rejects a duplicate name while
            // parsing.
            this.ServerProviderInformationData = new Dictionary<string, ServerProviderInformation>();
        }

        /// <summary>
        /// Gets or sets the wcf server config data.
        /// </summary>
        public WcfServerConfig WcfServerConfigData { get; set; }

        /// <summary>
        /// Gets or sets the server provider information data.
        /// </summary>
        public Dictionary<string, ServerProviderInformation> ServerProviderInformationData { get; set; }
    }
}
