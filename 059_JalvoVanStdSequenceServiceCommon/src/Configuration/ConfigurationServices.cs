/*
 * Reads the sequence server XML configuration through a configuration client bound to a logged-in
 * user session, and stores or hands out the client and server cache hash keys. The session sits in
 * a static field shared by all instances. Each instance keeps its own configuration object and the
 * session id it was built with, and rebuilds that object when the shared session changes. Hash
 * keys are cleared as soon as they are read.
 */
using System;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using System.Xml;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.SystemConfiguration.Service;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;

namespace JalvoVan.Std.Sequence.Service.Common.Configuration
{
    public class ConfigurationServices : IConfigurationServices
    {
        #region members
        /// <summary>
        /// Static, so a session set by any instance, including through the session constructor, is
        /// seen by all of them.
        /// </summary>
        private static Interop.JalvoVan.SmApplic.ISmSession m_configurationUserSession;
        private IConfiguration m_currentConfiguration;
        /// <summary>
        /// Session id current when m_currentConfiguration was built; compared against the shared
        /// session to detect a change.
        /// </summary>
        private string m_creationUsid;

        /// <summary>
        /// Serializes each write-and-save pair on the configuration across instances.
        /// </summary>
        private static readonly object m_lock = new object();
        #endregion

        #region private methods
        private IConfiguration Configuration
        {
            // Example: instance A is built with session S1, then another instance is built with
            // session S2; A's next access sees S2's id differ from its stored one and recreates
            // its configuration for S2.
            get
            {
                // check for connection with the DB; before the configuration user's session
                // exists, the initial configuration (created without a session) is used
                if (m_configurationUserSession != null && m_creationUsid != m_configurationUserSession.USID)
                {
                    CreateReadWriteConfiguration(m_configurationUserSession);
                }
                return m_currentConfiguration;
            }
        }

        private XmlElement GetRoot()
        {
            object obj = Configuration["jalvovan.std.sequenceServer.config", "SequenceServerConfiguration"];
            // Any missing or non-element value stops construction with an ApplicationException
            // naming the configuration set.
            if (obj == null || !(obj is XmlElement))
            {
                throw new ApplicationException(
                string.Format("Unable to create Sequence Component - bad configuration for \"{0}\"",
                              Constants.cSequenceServerConfigurationSetUri));
            }

            return (obj as XmlElement);
        }

        /// <summary>
        /// Returns the stored key, or an empty string if none, and overwrites it with an empty
        /// string at the given level, so a second call before the next save returns empty.
        /// </summary>
        private string GetCacheHashKey(ConfigurationOverrideLevel overrideLevel, string keyName)
        {
            // get the hashkey:
            object hash = Configuration["jalvovan.std.sequenceServer.config", keyName];

            lock (m_lock)
            {
                // clear the hashkey in the DB:
                (Configuration as IRawConfiguration).SetDataByLevel("jalvovan.std.sequenceServer.config", keyName, overrideLevel, "");
                Configuration.SaveChanges();
            }

            if (hash != null)
                return hash.ToString();

            return "";
        }

        private void SaveCacheHashKey(ConfigurationOverrideLevel overrideLevel, string keyName, string value)
        {
            lock (m_lock)
            {
                // store the key in the DB
                (Configuration as IRawConfiguration).SetDataByLevel("jalvovan.std.sequenceServer.config", keyName, overrideLevel, value);
                Configuration.SaveChanges();
            }
        }

        /// <summary>
        /// Reuses the shared session when one exists. Otherwise it reads the ConfigurationUser name
        /// and password from the Common section and logs in a new session, so a working
        /// configuration must already be in place.
        /// </summary>
        private Interop.JalvoVan.SmApplic.ISmSession GetConfigurationUserSession()
        {
            if (m_configurationUserSession != null)
            {
                return m_configurationUserSession;
            }

            XmlNode commonConfig = GetCommonConfiguration();
            XmlNamespaceManager manager = GetNamespaceManager(commonConfig, "Maxel");
            XmlNode xmlConfigUser = commonConfig.SelectSingleNode("Maxel:ConfigurationUser", manager);
            string userName = xmlConfigUser.Attributes["name"].Value;
            string userPassword = xmlConfigUser.Attributes["password"].Value;


            Interop.JalvoVan.SmApplic.ISmEngine engine = new Interop.JalvoVan.SmApplic.SmEngineClass();
            engine.Init("SMTEAM32.INI");
            Interop.JalvoVan.SmApplic.ISmSession session = new Interop.JalvoVan.SmApplic.SmSessionClass();
            session.Init(engine, "SequenceConfigurationClient", "SMTEAM32.INI");
            session.UserLogin(userName, userPassword);

            return session;
        }

        /// <summary>
        /// Sets the shared session for every instance, then records its id so this instance's
        /// Configuration property does not rebuild until the session changes again.
        /// </summary>
        private void CreateReadWriteConfiguration(Interop.JalvoVan.SmApplic.ISmSession session)
        {
            m_configurationUserSession = session;
            m_currentConfiguration = JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create(
                m_configurationUserSession.USID);
            m_creationUsid = m_configurationUserSession.USID;
        } 
        #endregion

        #region public constructors
        public ConfigurationServices()
        {
            // Must precede GetConfigurationUserSession, which reads the configuration user from
            // this sessionless configuration when no shared session exists yet.
            m_currentConfiguration = JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create();

            ISmSession configurationUserSession = GetConfigurationUserSession();
            CreateReadWriteConfiguration(configurationUserSession);
        }

        public ConfigurationServices(ISmSession session)
        {            
            CreateReadWriteConfiguration(session);   
        } 
        #endregion

        #region public methods
        /// <summary>
        /// Client keys are kept at machine-category level and server keys at runabout level, under
        /// separate key names.
        /// </summary>
        public string GetClientCacheHashKey()
        {
            return GetCacheHashKey(ConfigurationOverrideLevel.MachineCategory, "ClientHashKey");
        }
        
        public string GetServerCacheHashKey()
        {
            return GetCacheHashKey(ConfigurationOverrideLevel.Runabout, "ServerHashKey");
        }

        public void SaveClientCacheHashKey(string key)
        {
            SaveCacheHashKey(ConfigurationOverrideLevel.MachineCategory, "ClientHashKey", key);
        }

        public void SaveServerCacheHashKey(string key)
        {
            SaveCacheHashKey(ConfigurationOverrideLevel.Runabout, "ServerHashKey", key);
        }

        /// <summary>
        /// Binds the alias to the configuration namespace using the node's owner document name
        /// table, so XPath queries on that node can use the alias as a prefix.
        /// </summary>
        public XmlNamespaceManager GetNamespaceManager(XmlNode node, string alias)
        {
            XmlNamespaceManager manager = new XmlNamespaceManager(node.OwnerDocument.NameTable);
            manager.AddNamespace(alias, Constants.cConfigurationNamespace);
            return manager;
        }

        /// <summary>
        /// Each of these three readers reads the root afresh and returns null if its section is
        /// missing.
        /// </summary>
        public XmlNode GetCommonConfiguration()
        {
            XmlElement xmlRoot = GetRoot();
            XmlNamespaceManager manager = GetNamespaceManager(xmlRoot, "Maxel");
            return xmlRoot.SelectSingleNode("Maxel:Common", manager);
        }

        public XmlNode GetServerConfiguration()
        {
            XmlElement xmlRoot = GetRoot();
            XmlNamespaceManager manager = GetNamespaceManager(xmlRoot, "Maxel");
            return xmlRoot.SelectSingleNode("Maxel:Server", manager);
        }

        public XmlNode GetClientConfiguration()
        {
            XmlElement xmlRoot = GetRoot();
            XmlNamespaceManager manager = GetNamespaceManager(xmlRoot, "Maxel");
            return xmlRoot.SelectSingleNode("Maxel:Client", manager);
        } 
        #endregion
    }
}
