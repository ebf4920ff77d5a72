/*
 * Describes one vault service endpoint as a name plus a read-only set of binding settings, shaped
 * after the WCF basic HTTP binding. The binding members use the System.ServiceModel enum types
 * directly, so a caller building a binding can assign them without any conversion.
 */
using System;
using System.ServiceModel;
using System.Text;

namespace JalvoVan.Std.Vault.Common.Interfaces.WCF
{
    public interface IEndPointConfiguration
    {
        string Name { get; }

        IBindingConfiguration Binding { get; }
    }

    /// <summary>
    /// The basic HTTP binding settings of one vault service endpoint.
    /// </summary>
    public interface IBindingConfiguration
    {
        bool AllowCookies { get; }
        bool BypassProxyOnLocal { get; }
        TimeSpan CloseTimeout { get; }
        HostNameComparisonMode HostNameComparisonMode { get; }
        long MaxBufferPoolSize { get; }
        int MaxBufferSize { get; }
        long MaxReceivedMessageSize { get; }
        WSMessageEncoding MessageEncoding { get; }
        string Name { get; }
        TimeSpan OpenTimeout { get; }
        /// <summary>
        /// The five ReaderQuotas members flatten the binding's reader quotas into separate values:
        /// array length, bytes per read, depth, name table characters and string content length.
        /// </summary>
        int ReaderQuotasMaxArrayLength { get; }
        int ReaderQuotasMaxBytesPerRead { get; }
        int ReaderQuotasMaxDepth { get; }
        int ReaderQuotasMaxNameTableCharCount { get; }
        int ReaderQuotasMaxStringContentLength { get; }
        TimeSpan ReceiveTimeout { get; }
        /// <summary>
        /// SecurityMode decides which credential settings below take effect:
        /// TransportClientCredentialType, ProxyCredentialType and Realm apply to transport
        /// security, and AlgorithmSuite, given here as a string, and MessageClientCredentialType
        /// apply to message security.
        /// </summary>
        BasicHttpSecurityMode SecurityMode { get; }
        HttpClientCredentialType TransportClientCredentialType { get; }
        HttpProxyCredentialType ProxyCredentialType { get; }
        string Realm { get; }
        string AlgorithmSuite { get; }
        BasicHttpMessageCredentialType MessageClientCredentialType { get; }
        TimeSpan SendTimeout { get; }
        Encoding TextEncoding { get; }
        TransferMode BindingTransferMode { get; }
        bool UseDefaultWebProxy { get; }
    }
}
