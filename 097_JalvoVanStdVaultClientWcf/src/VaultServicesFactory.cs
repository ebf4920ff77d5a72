/*
 * Builds client-side WCF channels for the four vault services from one client configuration. Each
 * public Create method looks up that service's endpoint settings by its name constant and copies
 * them into a fresh BasicHttpBinding, then renames the binding after the service. It derives the
 * scheme and port from the binding's security mode and joins them with the server address and
 * service name into the endpoint URI. Finally it returns a channel from a new ChannelFactory. The
 * class keeps no state, so every call yields a new factory and channel.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;

using JalvoVan.Std.Vault.Common.Contracts.FaultContracts;
using JalvoVan.Std.Vault.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Vault.Common.Interfaces;

namespace JalvoVan.Std.Vault.Client.Wcf
{
    public class VaultServicesFactory
    {
        #region Constants
        /// <summary>
        /// Each service name is used three times by its Create method: as the key into
        /// WcfEndPointList, as the binding's name, and as the last path segment of the endpoint
        /// address. The configuration keys and the server's paths must therefore match these
        /// strings exactly.
        /// </summary>
        private const string FileOperationServiceName = "VaultFileOperationService";
        private const string SessionOperationServiceName = "VaultSessionOperationService";
        private const string TransactionOperationServiceName = "VaultTransactionOperationService";
        private const string FileTransferOperationServiceName = "VaultFileTransferOperationService";

        /// <summary>
        /// These are the only two schemes produced; GetAddressPrefix picks between them by security
        /// mode.
        /// </summary>
        private const string HttpPrefix = "http://";
        private const string HttpsPrefix = "https://";
        #endregion

        #region CreateFileOperationService
        public static IVaultFileOperationService CreateFileOperationService(IVaultClientConfiguration configuration)
        {
            // The contract description is read from the interface type, so the channel exposes the
            // operations declared on IVaultFileOperationService.
            ContractDescription contract = ContractDescription.GetContract(typeof(IVaultFileOperationService));
            var binding = CreateBinding(configuration.WcfEndPointList[FileOperationServiceName]);
            // Replaces the name that CreateBinding copied from the configured binding. This
            // assignment has to come after CreateBinding, or the configured name would be the one
            // kept.
            binding.Name = FileOperationServiceName;
            // The address is laid out as prefix, ServerIP, colon, port, slash, service name. With
            // mode None and Port 8080 it starts with the http prefix and ends in
            // :8080/VaultFileOperationService. With mode Transport and SslPort 8443 it starts with
            // https and ends in :8443/VaultFileOperationService.
            string endPoint = String.Concat(GetAddressPrefix(binding), 
                configuration.ServerIP, ":", GetPort(binding, configuration), @"/", FileOperationServiceName);
            EndpointAddress address = new EndpointAddress(endPoint);
            ServiceEndpoint serviceEndpoint = new ServiceEndpoint(contract, binding, address);
            ChannelFactory<IVaultFileOperationService> factory = new ChannelFactory<IVaultFileOperationService>(serviceEndpoint);
            // CreateChannel opens the factory when it is not yet open, which is when WCF validates
            // the binding. An inconsistent setting therefore fails here rather than inside
            // CreateBinding.
            return factory.CreateChannel();
        }
        #endregion

        #region CreateSessionOperationService
        /// <summary>
        /// Same steps as CreateFileOperationService, using the session service name and contract.
        /// </summary>
        public static IVaultSessionOperationService CreateSessionOperationService(IVaultClientConfiguration configuration)
        {
            ContractDescription contract = ContractDescription.GetContract(typeof(IVaultSessionOperationService));
            var binding = CreateBinding(configuration.WcfEndPointList[SessionOperationServiceName]);
            binding.Name = SessionOperationServiceName;
            string endPoint = String.Concat(GetAddressPrefix(binding),
                configuration.ServerIP, ":", GetPort(binding, configuration), @"/", SessionOperationServiceName);
            EndpointAddress address = new EndpointAddress(endPoint);
            ServiceEndpoint serviceEndpoint = new ServiceEndpoint(contract, binding, address);
            ChannelFactory<IVaultSessionOperationService> factory = new ChannelFactory<IVaultSessionOperationService>(serviceEndpoint);
            return factory.CreateChannel();
        }
        #endregion

        #region CreateTransactionOperationService
        /// <summary>
        /// Same steps as CreateFileOperationService, using the transaction service name and
        /// contract.
        /// </summary>
        public static IVaultTransactionOperationService CreateTransactionOperationService(IVaultClientConfiguration configuration)
        {
            ContractDescription contract = ContractDescription.GetContract(typeof(IVaultTransactionOperationService));
            var binding = CreateBinding(configuration.WcfEndPointList[TransactionOperationServiceName]);
            binding.Name = TransactionOperationServiceName;
            string endPoint = String.Concat(GetAddressPrefix(binding),
                configuration.ServerIP, ":", GetPort(binding, configuration), @"/", TransactionOperationServiceName);
            EndpointAddress address = new EndpointAddress(endPoint);
            ServiceEndpoint serviceEndpoint = new ServiceEndpoint(contract, binding, address);
            ChannelFactory<IVaultTransactionOperationService> factory = new ChannelFactory<IVaultTransactionOperationService>(serviceEndpoint);
            return factory.CreateChannel();
        }
        #endregion

        #region CreateFileTransferOperationService
        /// <summary>
        /// Same steps as CreateFileOperationService, using the file-transfer service name and
        /// contract.
        /// </summary>
        public static IVaultFileTransferOperationService CreateFileTransferOperationService(IVaultClientConfiguration configuration)
        {
            ContractDescription contract = ContractDescription.GetContract(typeof(IVaultFileTransferOperationService));
            var binding = CreateBinding(configuration.WcfEndPointList[FileTransferOperationServiceName]);
            binding.Name = FileTransferOperationServiceName;
            string endPoint = String.Concat(GetAddressPrefix(binding),
                configuration.ServerIP, ":", GetPort(binding, configuration), @"/", FileTransferOperationServiceName);
            EndpointAddress address = new EndpointAddress(endPoint);
            ServiceEndpoint serviceEndpoint = new ServiceEndpoint(contract, binding, address);
            ChannelFactory<IVaultFileTransferOperationService> factory = new ChannelFactory<IVaultFileTransferOperationService>(serviceEndpoint);
            return factory.CreateChannel();
        }
        #endregion

        #region Private Functions

        #region CreateBinding
        /// <summary>
        /// Copies settings from the configured binding into a new BasicHttpBinding one property at
        /// a time; anything not assigned keeps the BasicHttpBinding default. The Name set below is
        /// overwritten by every caller right after this returns.
        /// </summary>
        private static BasicHttpBinding CreateBinding(JalvoVan.Std.Vault.Common.Interfaces.WCF.IEndPointConfiguration endPointConfig)
        {
            var binding = new BasicHttpBinding();
            var bindingConfig = endPointConfig.Binding;
            binding.AllowCookies = bindingConfig.AllowCookies;
            binding.BypassProxyOnLocal = bindingConfig.BypassProxyOnLocal;
            binding.CloseTimeout = bindingConfig.CloseTimeout;
            binding.HostNameComparisonMode = bindingConfig.HostNameComparisonMode;
            binding.MaxBufferPoolSize = bindingConfig.MaxBufferPoolSize;
            // MaxBufferSize is an int while MaxReceivedMessageSize is a long. For buffered
            // transfer WCF requires the two to be equal, so the configuration must keep them in
            // step.
            binding.MaxBufferSize = bindingConfig.MaxBufferSize;
            binding.MaxReceivedMessageSize = bindingConfig.MaxReceivedMessageSize;
            binding.MessageEncoding = bindingConfig.MessageEncoding;
            binding.Name = bindingConfig.Name;
            binding.OpenTimeout = bindingConfig.OpenTimeout;
            // Reader quotas limit what the XML reader accepts inside a received message. A
            // response that exceeds them is rejected even when MaxReceivedMessageSize allows its
            // total size.
            binding.ReaderQuotas.MaxArrayLength = bindingConfig.ReaderQuotasMaxArrayLength;
            binding.ReaderQuotas.MaxBytesPerRead = bindingConfig.ReaderQuotasMaxBytesPerRead;
            binding.ReaderQuotas.MaxDepth = bindingConfig.ReaderQuotasMaxDepth;
            binding.ReaderQuotas.MaxNameTableCharCount = bindingConfig.ReaderQuotasMaxNameTableCharCount;
            binding.ReaderQuotas.MaxStringContentLength = bindingConfig.ReaderQuotasMaxStringContentLength;
            binding.ReceiveTimeout = bindingConfig.ReceiveTimeout;
            // The security mode set here is read back later by GetAddressPrefix and GetPort, so it
            // decides both the scheme and the port of the endpoint address.
            binding.Security.Mode = bindingConfig.SecurityMode;
            binding.Security.Transport.ClientCredentialType = bindingConfig.TransportClientCredentialType;
            binding.Security.Transport.ProxyCredentialType = bindingConfig.ProxyCredentialType;
            binding.Security.Transport.Realm = bindingConfig.Realm;
            // The suite arrives as a string and is converted by GetAlgorithm. It is assigned
            // whatever the security mode is.
            binding.Security.Message.AlgorithmSuite = GetAlgorithm(bindingConfig.AlgorithmSuite);
            binding.Security.Message.ClientCredentialType = bindingConfig.MessageClientCredentialType;
            binding.SendTimeout = bindingConfig.SendTimeout;
            binding.TextEncoding = bindingConfig.TextEncoding;
            binding.TransferMode = bindingConfig.BindingTransferMode;
            binding.UseDefaultWebProxy = bindingConfig.UseDefaultWebProxy;

            return binding;
        }
        #endregion

        #region GetAlgorithm
        /// <summary>
        /// Maps a configured suite name to the matching static SecurityAlgorithmSuite. Matching is
        /// exact and case-sensitive, so "basic256" or a null name falls to the default branch and
        /// yields SecurityAlgorithmSuite.Default, the same as "Default". An unrecognised name never
        /// raises an error.
        /// </summary>
        private static SecurityAlgorithmSuite GetAlgorithm(string name)
        {
            switch (name)
            {
                case "Basic128":
                    return SecurityAlgorithmSuite.Basic128;
                case "Basic128Rsa15":
                    return SecurityAlgorithmSuite.Basic128Rsa15;
                case "Basic128Sha256Rsa15":
                    return SecurityAlgorithmSuite.Basic128Sha256Rsa15;
                case "Basic128Sha256":
                    return SecurityAlgorithmSuite.Basic128Sha256;
                case "Basic192":
                    return SecurityAlgorithmSuite.Basic192;
                case "Basic192Rsa15":
                    return SecurityAlgorithmSuite.Basic192Rsa15;
                case "Basic192Sha256":
                    return SecurityAlgorithmSuite.Basic192Sha256;
                case "Basic192Sha256Rsa15":
                    return SecurityAlgorithmSuite.Basic192Sha256Rsa15;
                case "Basic256":
                    return SecurityAlgorithmSuite.Basic256;
                case "Basic256Rsa15":
                    return SecurityAlgorithmSuite.Basic256Rsa15;
                case "Basic256Sha256":
                    return SecurityAlgorithmSuite.Basic256Sha256;
                case "Basic256Sha256Rsa15":
                    return SecurityAlgorithmSuite.Basic256Sha256Rsa15;
                case "TripleDes":
                    return SecurityAlgorithmSuite.TripleDes;
                case "TripleDesRsa15":
                    return SecurityAlgorithmSuite.TripleDesRsa15;
                case "TripleDesSha256":
                    return SecurityAlgorithmSuite.TripleDesSha256;
                case "TripleDesSha256Rsa15":
                    return SecurityAlgorithmSuite.TripleDesSha256Rsa15;
                case "Default":
                    return SecurityAlgorithmSuite.Default;
                default:
                    return SecurityAlgorithmSuite.Default;
            }


        }
        #endregion

        #region GetAddressPrefix
        /// <summary>
        /// None, Message and TransportCredentialOnly give http. Transport and
        /// TransportWithMessageCredential give https.
        /// </summary>
        private static string GetAddressPrefix(BasicHttpBinding binding)
        {
            // This list of modes must stay identical to the one in GetPort. If only one of them
            // changes, an https address could be paired with Port, or an http address with
            // SslPort.
            if (binding.Security.Mode == BasicHttpSecurityMode.None
                || binding.Security.Mode == BasicHttpSecurityMode.Message
                || binding.Security.Mode == BasicHttpSecurityMode.TransportCredentialOnly)
            {
                return HttpPrefix;
            }
            return HttpsPrefix;
        }
        #endregion

        #region GetPort
        /// <summary>
        /// Follows the same rule as the prefix: Port is used for None, Message and
        /// TransportCredentialOnly, and SslPort for every other mode.
        /// </summary>
        private static int GetPort(BasicHttpBinding binding, IVaultClientConfiguration configuration)
        {
            // With mode TransportWithMessageCredential, for example, this returns SslPort,
            // matching the https prefix that GetAddressPrefix gives for the same mode.
            if (binding.Security.Mode == BasicHttpSecurityMode.None
                || binding.Security.Mode == BasicHttpSecurityMode.Message
                || binding.Security.Mode == BasicHttpSecurityMode.TransportCredentialOnly)
            {
                return configuration.Port;
            }
            return configuration.SslPort;
        }
        #endregion

        #endregion
    }
}
