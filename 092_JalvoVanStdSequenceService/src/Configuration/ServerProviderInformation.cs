namespace JalvoVan.Std.Sequence.Service.Configuration
{
    using System.Collections.Generic;

    /// <summary>
    /// The server provider information.
    /// </summary>
    public sealed class ServerProviderInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServerProviderInformation"/> class.
        /// </summary>
        public ServerProviderInformation()
        {
            // Parameters starts empty so configuration parsing can add to it without a null check.
            this.Parameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the assembly name.
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// Gets or sets the handler name.
        /// </summary>
        public string HandlerName { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        public Dictionary<string, string> Parameters { get; set; }

        /// <summary>
        /// Gets or sets the client cache size.
        /// </summary>
        public int ClientCacheSize { get; set; }
    }
}
