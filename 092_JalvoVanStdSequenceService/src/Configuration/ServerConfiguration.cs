namespace JalvoVan.Std.Sequence.Service.Configuration
{
    using System;
    using System.Xml;

    using JalvoVan.Std.Sequence.Service.Common.Configuration;
    using JalvoVan.Std.Sequence.Service.Common.Interfaces;
    using JalvoVan.Std.Sequence.Service.Interfaces;

    /// <summary>
    /// The server configuration.
    /// </summary>
    public class ServerConfiguration : IServerConfiguration
    {
        /// <summary>
        /// The server data.
        /// </summary>
        private ServerConfigurationData serverData;

        /// <summary>
        /// The common data.
        /// </summary>
        private ICommonConfiguration commonData;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConfiguration"/> class.
        /// </summary>
        /// <param name="configurationServices">The configuration services.</param>
        public ServerConfiguration(IConfigurationServices configurationServices) 
        {
            // ServerData must exist before SetConfiguration runs, since parsing fills its provider
            // dictionary.
            this.ServerData = new ServerConfigurationData();
            this.CommonData = new CommonConfiguration(configurationServices);
            XmlNode serverConfigurationNode = configurationServices.GetServerConfiguration();
            // The prefix passed here has to match the prefix used in every XPath query in
            // SetConfiguration, or the queries find nothing.
            XmlNamespaceManager manager = configurationServices.GetNamespaceManager(serverConfigurationNode, "Ixrilix");
            this.SetConfiguration(serverConfigurationNode, manager);
        }

        /// <summary>
        /// Data of the configuration is stored in this member
        /// </summary>
        public ServerConfigurationData ServerData
        {
            get { return this.serverData; }
            set { this.serverData = value; }
        }

        /// <summary>
        /// Gets the common data.
        /// </summary>
        /// <value>The common data.</value>
        public ICommonConfiguration CommonData
        {
            get { return this.commonData; }
            private set { this.commonData = value; }
        }

        /// <summary>
        /// The read configuration.
        /// </summary>
        /// <param name="configXmlNode">The configuration XML node.</param>
        /// <param name="manager">The XmlNamespace manager.</param>
        private void SetConfiguration(XmlNode configXmlNode, XmlNamespaceManager manager)
        {
            XmlNodeList providerNodes = configXmlNode.SelectNodes("Ixrilix:Providers/Ixrilix:Provider", manager);

            // Loop through each of the providers element
            foreach (XmlNode providerNode in providerNodes)
            {
                ServerProviderInformation providerInformation = new ServerProviderInformation();

                // Fetch attributes general information
                providerInformation.Name = providerNode.Attributes["name"].Value;
                // The attribute names differ in case, so assemblyname is all lower case while
                // handlerName is camel case; a missing attribute throws a null reference.
                providerInformation.AssemblyName = providerNode.Attributes["assemblyname"].Value;
                providerInformation.HandlerName = providerNode.Attributes["handlerName"].Value;

                // Read parameters collection
                XmlNodeList paramNodes = providerNode.SelectNodes("Ixrilix:Initialization/Ixrilix:Parameter", manager);
                foreach (XmlNode paramNode in paramNodes)
                {
                    string paramName = paramNode.Attributes["name"].Value;
                    string paramValue = paramNode.InnerText;
                    // A parameter name repeated within one provider makes Add throw.
                    providerInformation.Parameters.Add(paramName, paramValue);
                }

                // Read client's cache size
                XmlNode clientCacheSizeNode = providerNode.SelectSingleNode("Ixrilix:ClientCacheSize", manager);
                // A missing ClientCacheSize element throws a null reference, and text that is not
                // an integer throws a FormatException.
                providerInformation.ClientCacheSize = Convert.ToInt32(clientCacheSizeNode.InnerText);
                
                //// Verify maximum cache size
                if (providerInformation.ClientCacheSize > 100)
                {
                    providerInformation.ClientCacheSize = 100;
                }

                // A second provider with the same name throws ArgumentException here.
                this.ServerData.ServerProviderInformationData.Add(providerInformation.Name, providerInformation);
            }

            // WCF section
            {
                XmlNode nodeWCF = configXmlNode.SelectSingleNode("Ixrilix:WCF", manager);
                {
                    // The replacement turns every occurrence of xmlns, including prefixed
                    // declarations such as xmlns:a, into x, so the stored text no longer carries
                    // namespace declarations.
                    string xmlWCF = nodeWCF.InnerXml.Replace("xmlns", "x");
                    this.ServerData.WcfServerConfigData.EntireSection = xmlWCF;
                }
            }
        }
    }
}
