/*
 * Turns the vault client's configuration XML into the objects the client reads. GetConfiguration
 * reads the server attributes of the root element. For each endPoint child it builds a
 * BindingConfiguration that starts at the defaults of BasicHttpBinding, and then each attribute of
 * the endPoint's binding element overrides the property of that name. Endpoints are stored by
 * their name attribute, so a later endPoint with the same name replaces an earlier one. The
 * overrides go through reflection and TypeDescriptor conversion, so attribute names must match
 * property names (case aside) and values must be in the invariant text form of the property's
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Xml;
using JalvoVan.Std.Vault.Common.Interfaces;
using JalvoVan.Std.Vault.Common.Interfaces.WCF;

namespace JalvoVan.Std.Vault.Client.Configuration
{
    public interface IVaultClientConfigurationHelper
    {
        IVaultClientConfiguration GetConfiguration(string configurationXml);
    }

    /// <summary>
    /// Reads the vault client configuration section, e.g.
    /// &lt;vaultClientConfiguration useRemoteService="true" serverIP="127.0.0.1" port="8734" sslPort="8735"&gt;
    ///   &lt;endPoint name="VaultFileTransferOperationService"&gt;&lt;binding bindingTransferMode="Streamed" maxReceivedMessageSize="..." /&gt;&lt;/endPoint&gt; ...
    /// One endPoint per vault service; a binding attribute names an IBindingConfiguration property
    /// (case is ignored) and the ones left out keep the basic HTTP binding's defaults.
    /// </summary>
    public class VaultClientConfigurationHelper : IVaultClientConfigurationHelper
    {
        public IVaultClientConfiguration GetConfiguration(string configurationXml)
        {
            XmlDocument document = new XmlDocument();
            // LoadXml throws XmlException on malformed text; nothing here catches it.
            document.LoadXml(configurationXml);
            XmlElement root = document.DocumentElement;
            VaultClientConfiguration configuration = new VaultClientConfiguration();
            // Only the exact text "false" turns the remote service off; a missing attribute reads
            // as empty and so means true, as does "False".
            configuration.UseRemoteService = root.GetAttribute("useRemoteService") != "false";
            // A missing serverIP gives an empty string.
            configuration.ServerIP = root.GetAttribute("serverIP");
            // A missing port gives 0; a present but non-numeric value makes int.Parse throw
            // FormatException.
            configuration.Port = root.HasAttribute("port") ? int.Parse(root.GetAttribute("port")) : 0;
            configuration.SslPort = root.HasAttribute("sslPort") ? int.Parse(root.GetAttribute("sslPort")) : 0;
            // SelectNodes("endPoint") finds only direct children of the root element with that
            // exact name.
            foreach (XmlElement endPoint in root.SelectNodes("endPoint"))
            {
                BindingConfiguration binding = new BindingConfiguration();
                // An endPoint without a binding child keeps every default of the new
                // BindingConfiguration.
                XmlElement bindingElement = endPoint["binding"];
                if (bindingElement != null)
                {
                    foreach (XmlAttribute attribute in bindingElement.Attributes)
                    {
                        binding.Set(attribute.Name, attribute.Value);
                    }
                }
                EndPointConfiguration endPointConfiguration = new EndPointConfiguration(endPoint.GetAttribute("name"), binding);
                // The indexer replaces an entry with the same name instead of throwing; an
                // endPoint with no name attribute is stored under the empty string.
                configuration.WcfEndPointList[endPointConfiguration.Name] = endPointConfiguration;
            }
            return configuration;
        }
    }

    public class VaultClientConfiguration : IVaultClientConfiguration
    {
        /// <summary>
        /// Callers fill and read this dictionary through the getter; the instance itself is never
        /// replaced.
        /// </summary>
        private readonly IDictionary<string, IEndPointConfiguration> wcfEndPointList = new Dictionary<string, IEndPointConfiguration>();

        public bool UseRemoteService { get; set; }

        public string ServerIP { get; set; }

        public int Port { get; set; }

        public int SslPort { get; set; }

        public IDictionary<string, IEndPointConfiguration> WcfEndPointList
        {
            get { return wcfEndPointList; }
        }
    }

    public class EndPointConfiguration : IEndPointConfiguration
    {
        private readonly string name;
        private readonly IBindingConfiguration binding;

        public EndPointConfiguration(string name, IBindingConfiguration binding)
        {
            this.name = name;
            this.binding = binding;
        }

        public string Name
        {
            get { return name; }
        }

        public IBindingConfiguration Binding
        {
            get { return binding; }
        }
    }

    /// <summary>
    /// Binding settings, starting from the defaults of a new BasicHttpBinding.
    /// </summary>
    public class BindingConfiguration : IBindingConfiguration
    {
        public BindingConfiguration()
        {
            // A throwaway binding supplies the defaults, so every setting no attribute names
            // matches what a new BasicHttpBinding would use.
            BasicHttpBinding defaults = new BasicHttpBinding();
            AllowCookies = defaults.AllowCookies;
            BypassProxyOnLocal = defaults.BypassProxyOnLocal;
            CloseTimeout = defaults.CloseTimeout;
            HostNameComparisonMode = defaults.HostNameComparisonMode;
            MaxBufferPoolSize = defaults.MaxBufferPoolSize;
            MaxBufferSize = defaults.MaxBufferSize;
            MaxReceivedMessageSize = defaults.MaxReceivedMessageSize;
            MessageEncoding = defaults.MessageEncoding;
            OpenTimeout = defaults.OpenTimeout;
            ReaderQuotasMaxArrayLength = defaults.ReaderQuotas.MaxArrayLength;
            ReaderQuotasMaxBytesPerRead = defaults.ReaderQuotas.MaxBytesPerRead;
            ReaderQuotasMaxDepth = defaults.ReaderQuotas.MaxDepth;
            ReaderQuotasMaxNameTableCharCount = defaults.ReaderQuotas.MaxNameTableCharCount;
            ReaderQuotasMaxStringContentLength = defaults.ReaderQuotas.MaxStringContentLength;
            ReceiveTimeout = defaults.ReceiveTimeout;
            SecurityMode = defaults.Security.Mode;
            TransportClientCredentialType = defaults.Security.Transport.ClientCredentialType;
            ProxyCredentialType = defaults.Security.Transport.ProxyCredentialType;
            Realm = defaults.Security.Transport.Realm;
            // AlgorithmSuite is kept as text and not taken from the binding; it starts as
            // "Default".
            AlgorithmSuite = "Default";
            MessageClientCredentialType = defaults.Security.Message.ClientCredentialType;
            SendTimeout = defaults.SendTimeout;
            TextEncoding = defaults.TextEncoding;
            BindingTransferMode = defaults.TransferMode;
            UseDefaultWebProxy = defaults.UseDefaultWebProxy;
        }

        public bool AllowCookies { get; set; }
        public bool BypassProxyOnLocal { get; set; }
        public TimeSpan CloseTimeout { get; set; }
        public HostNameComparisonMode HostNameComparisonMode { get; set; }
        public long MaxBufferPoolSize { get; set; }
        public int MaxBufferSize { get; set; }
        public long MaxReceivedMessageSize { get; set; }
        public WSMessageEncoding MessageEncoding { get; set; }
        /// <summary>
        /// Name gets no default and stays null unless a binding attribute called name sets it.
        /// </summary>
        public string Name { get; set; }
        public TimeSpan OpenTimeout { get; set; }
        public int ReaderQuotasMaxArrayLength { get; set; }
        public int ReaderQuotasMaxBytesPerRead { get; set; }
        public int ReaderQuotasMaxDepth { get; set; }
        public int ReaderQuotasMaxNameTableCharCount { get; set; }
        public int ReaderQuotasMaxStringContentLength { get; set; }
        public TimeSpan ReceiveTimeout { get; set; }
        public BasicHttpSecurityMode SecurityMode { get; set; }
        public HttpClientCredentialType TransportClientCredentialType { get; set; }
        public HttpProxyCredentialType ProxyCredentialType { get; set; }
        public string Realm { get; set; }
        public string AlgorithmSuite { get; set; }
        public BasicHttpMessageCredentialType MessageClientCredentialType { get; set; }
        public TimeSpan SendTimeout { get; set; }
        public Encoding TextEncoding { get; set; }
        public TransferMode BindingTransferMode { get; set; }
        public bool UseDefaultWebProxy { get; set; }

        /// <summary>
        /// Sets the property the attribute names from its text; an unknown name is an error.
        /// </summary>
        internal void Set(string name, string value)
        {
            // IgnoreCase lets an attribute maxreceivedmessagesize match MaxReceivedMessageSize;
            // only public instance properties are searched.
            PropertyInfo property = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null)
            {
                throw new ArgumentException("Unknown vault client binding setting: " + name);
            }
            // Encoding values are looked up by encoding name, e.g. utf-8. Every other type goes
            // through its TypeDescriptor converter with the invariant culture, e.g. "Streamed"
            // becomes TransferMode.Streamed, "00:01:00" a one-minute TimeSpan and "65536" a long.
            // A value the converter cannot read throws.
            object converted = property.PropertyType == typeof(Encoding)
                ? Encoding.GetEncoding(value)
                : TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value);
            // Every declared property has a public setter, so any property the lookup finds can be
            // set here.
            property.SetValue(this, converted, null);
        }
    }
}
