/*
 * Turns the Common section of the sequence server XML configuration into a CommonConfigurationData
 * object holding provider flags and protocol handler definitions. The constructor pulls the node
 * and a namespace manager from IConfigurationServices and parses at once. The data is complete
 * when construction returns and is not reloaded afterwards.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;
using System.Xml;

namespace JalvoVan.Std.Sequence.Service.Common.Configuration
{
    public class CommonConfigurationData
    {
        private List<ProtocolServicesConfig> m_protocolsServices;
        private ProvidersInformationConfig m_providersInformation;

        public List<ProtocolServicesConfig> ProtocolsServices
        {
            get { return m_protocolsServices; }
            set { m_protocolsServices = value; }
        }
        public ProvidersInformationConfig ProvidersInformation
        {
            get { return m_providersInformation; }
            set { m_providersInformation = value; }
        }

        /// <summary>
        /// Both collections start empty so SetConfiguration can add to them directly.
        /// </summary>
        public CommonConfigurationData()
        {
            this.ProtocolsServices = new List<ProtocolServicesConfig>();
            this.ProvidersInformation = new ProvidersInformationConfig();
        }
    }

    public class CommonConfiguration : ICommonConfiguration
    {
        private CommonConfigurationData m_configuration;

        public CommonConfigurationData Configuration
        {
            get { return m_configuration; }            
        }

        public CommonConfiguration(IConfigurationServices configurationServices)
        {
            m_configuration = new CommonConfigurationData();

            XmlNode xmlCommonConfig = configurationServices.GetCommonConfiguration();            
            // The manager maps the Maxel prefix used in every XPath below to the configuration
            // namespace.
            XmlNamespaceManager manager = configurationServices.GetNamespaceManager(xmlCommonConfig, "Maxel");
            
            SetConfiguration(xmlCommonConfig, manager);
        }

        private void SetConfiguration(XmlNode xmlCommonConfig, XmlNamespaceManager manager)
        {
            XmlNodeList providersInformation = xmlCommonConfig.SelectNodes("Maxel:ProvidersInformation/Maxel:ProviderInformation", manager);
            XmlNodeList xmlProtocolServices = xmlCommonConfig.SelectNodes("Maxel:ProtocolsServices/Maxel:ProtocolServices", manager);

            foreach (XmlNode providerInformation in providersInformation)
            {
                // A missing attribute makes the indexer return null, so reading Value throws;
                // Convert.ToBoolean accepts only true or false, ignoring case.
                string name = providerInformation.Attributes["name"].Value;
                bool clientSideCache = Convert.ToBoolean(providerInformation.Attributes["clientSideCache"].Value);

                // Dictionary.Add throws if two ProviderInformation entries share a name.
                Configuration.ProvidersInformation.ProviderInformationConfig.Add(name, clientSideCache);
            }

                                                                    
            // Example: a ProtocolServices node with assemblyname="A", handlerName="H" and Provider
            // children p1 and p2 becomes a config for A and H serving p1 and p2. A node with no
            // Provider children yields an empty list.
            foreach (XmlNode protocolService in xmlProtocolServices)
            {
                string assemblyName = protocolService.Attributes["assemblyname"].Value;
                string handlerName = protocolService.Attributes["handlerName"].Value;

                List<string> providersText = new List<string>();
                XmlNodeList providerText = protocolService.SelectNodes("Maxel:Provider", manager);
                foreach (XmlNode xmlProvider in providerText)
                {
                    string name = xmlProvider.Attributes["name"].Value;
                    providersText.Add(name);
                }

                this.Configuration.ProtocolsServices.Add(new ProtocolServicesConfig(assemblyName, handlerName, providersText));
            }            
        }
    }
}
