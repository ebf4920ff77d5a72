namespace JalvoVan.Std.Sequence.Service.Common
{
    /// <summary>
    /// Shared names, file names and size limits.
    /// </summary>
    public class Constants
    {
        #region configuration uris

        /// <summary>
        /// Used by a method of CSM's ConfigurationService class to find the configuration.
        /// </summary>
        public const string cSequenceCommonConfigurationKey = "Common";

        /// <summary>
        /// Used by a method of CSM's ConfigurationService class to find the configuration.
        /// </summary>
        public const string cSequenceServerConfigurationKey = "Server";

        /// <summary>
        /// Used by a method of CSM's ConfigurationService class to find the configuration.
        /// </summary>
        public const string cSequenceClientConfigurationKey = "Client";

        /// <summary>
        /// Used by a method of CSM's ConfigurationService class to find the configuration.
        /// </summary>
        public const string cSequenceServerConfigurationSetUri =
            "jalvovan.std.sequenceServer.config"; 

        /// <summary>
        /// XML namespace of the sequence server configuration.
        /// </summary>
        public const string cConfigurationNamespace =
            "http://www.jalvovan.com/dev/ns/config/sequenceServer/1.0";
        #endregion

        #region cache filename
        public const string cClientCacheFilename = "SequenceClient.xml";
        public const string cServerCacheFilename = "SequenceServer.xml"; 
        #endregion

        public const string cSequenceContextName = "SequenceService";

        public const string cXmlUser = "XMLdoc";
        public const string cXmlUserPass = "<xml-user-password>";
        /// <summary>
        /// An upper bound on the server cache size.
        /// </summary>
        public const int cClassObjectIdMaxServerCacheSize = 1000;
        /// <summary>
        /// An upper bound on the client cache size.
        /// </summary>
        public const int cMaxClientCacheSize = 100;
    }
}
