using System;
using System.ServiceModel;
using System.Xml;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using JalvoVan.Std.Vault.Client.Configuration;
using JalvoVan.Std.Vault.Common;
using JalvoVan.Std.Vault.Common.Caching;
using JalvoVan.Std.Vault.Common.Contracts.DataContracts;
using JalvoVan.Std.Vault.Common.Exceptions;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Data.Interfaces;

namespace JalvoVan.Std.Vault.Tickets.Mapping
{
    class VaultServerSslConfigurator
    {
        #region Static Methods

        /// <summary>
        /// Builds the vault server information with its services SSL configuration
        /// </summary>
        /// <param name="vaultServer">Vault server</param>
        /// <param name="configuration">Service configuration</param>
        /// <returns>Vault server information</returns>
        internal static IVaultServerInfo Configure(IConfiguration configuration, IJalvoVanVaultServer vaultServer)
        {
            // The concept of SSL configuration is different for stand alone vault and vault services(for cloud) vault:
            // In stand alone vault there is no need to relay on vault configuration custom sections,
            // All the needed info comes from configuration in KeyValueMap table and from Smart Vaults application file,
            // Although Web Configuration for WCF service(of vault client), which every vault client application,
            // (for example Object Manager, Flash Client), holds, might be manully updated.
            // In vault services mode each application should relay on vault custom sections
            // that is received by 'jalvovan.std.vaultClient.config/vaultClientConfiguration'.

            const string SSL_CONFIGURATION_CACHE_KEY = "VaultServicesSslConfiguration";

            // The SSL flags are computed once per cache lifetime and then shared by every vault
            // server passed in.
            VaultServicesConfiguration vaultServicesConfigurations = ExpirableCache.Get(SSL_CONFIGURATION_CACHE_KEY) as VaultServicesConfiguration;
            if (vaultServicesConfigurations == null)
            {
                VaultClientConfigurationHelper vaultClientConfigurationHelper = new VaultClientConfigurationHelper();
                const string VAULT_SECTION_TYPE = "jalvovan.std.vaultClient.config";
                const string VAULT_SECTION_NAME = "vaultClientConfiguration";
                object vaultConfigurationElement = configuration[VAULT_SECTION_TYPE, VAULT_SECTION_NAME];
                // The section must arrive as an XmlElement because its outer XML is what the
                // helper parses.
                if (vaultConfigurationElement == null || !(vaultConfigurationElement is XmlElement))
                {
                    throw new NonSecuredVaultServerException(11232, VAULT_SECTION_TYPE);
                }

                // Checked first so the outer XML is only built when debug logging will be written.
                if (SystemLogger.IsDebugEnabled)
                {
                    SystemLogger.WriteDebug("Retrieved client configuration: {0}", (vaultConfigurationElement as XmlElement).OuterXml);
                }
                IVaultClientConfiguration vaultClientConfiguration = vaultClientConfigurationHelper.GetConfiguration((vaultConfigurationElement as XmlElement).OuterXml);
                if (vaultClientConfiguration == null)
                {
                    throw new NonSecuredVaultServerException(11233);
                }

                // The flags below are set on the object taken from Empty and the same object is
                // then cached.
                vaultServicesConfigurations = VaultServicesConfiguration.Empty;
                // A service counts as SSL enabled only when its binding uses Transport security;
                // all four endpoint names are looked up by exact key.
                vaultServicesConfigurations.IsFileServiceSslEnabled = vaultClientConfiguration.WcfEndPointList["VaultFileOperationService"].Binding.SecurityMode == BasicHttpSecurityMode.Transport;
                vaultServicesConfigurations.IsSessionServiceSslEnabled = vaultClientConfiguration.WcfEndPointList["VaultSessionOperationService"].Binding.SecurityMode == BasicHttpSecurityMode.Transport;
                vaultServicesConfigurations.IsTransactionServiceSslEnabled = vaultClientConfiguration.WcfEndPointList["VaultTransactionOperationService"].Binding.SecurityMode == BasicHttpSecurityMode.Transport;
                vaultServicesConfigurations.IsFileTransferServiceSslEnabled = vaultClientConfiguration.WcfEndPointList["VaultFileTransferOperationService"].Binding.SecurityMode == BasicHttpSecurityMode.Transport;

                // Cache is cleared on each application restart, since this configuration might be changed
                ExpirableCache.Set(SSL_CONFIGURATION_CACHE_KEY, vaultServicesConfigurations, TimeSpan.MaxValue);
            }

            // Retrieve vault information
            IVaultServerInfo info = new VaultServerInfo(vaultServer.MachineIP, vaultServer.Port, vaultServer.SSLPort);

            // Apply configuration
            info.Configuration = vaultServicesConfigurations;
            // Port and SSL port are both carried, leaving the choice between them to the
            // per-service flags in Configuration.
            return info;
        }

        #endregion
    }
}
