/*
 * Provides a vault processor to a host session as a COM-visible service. The host hands over its
 * session through Init, or through IsEnabled if no session is held yet. The first read of
 * VaultProcessor creates the processor and gives it the value of VaultConfiguration. That
 * configuration is either assigned beforehand or built on first read from an XML node in the
 * session's system configuration. Both lazy values use double-checked locking on one shared lock,
 * and Close, LogIn and LogOff do nothing.
 */
namespace JalvoVan.Std.Client.VaultProcessor.Service
{
    using System;
    using System.Runtime.InteropServices;
    using Interface;
    using JalvoVan.Std.Client.VaultProcessor.Interface;
    using JalvoVan.Std.Vault.Client.Configuration;
    using JalvoVan.Std.Vault.Common.Interfaces;
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.SystemConfiguration.Service.Client;
    using System.Xml;

    [ComVisible(true)]
    [GuidAttribute("8CE5C3BC-A083-4908-BBAA-4C998E9D5D8B")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VaultProcessorService :IVaultProcessorService, ISmService
    {
        #region member
        private ISmSession smSession;
        IVaultProcessor vaultProcessor;
        IVaultClientConfiguration vaultClientConfiguration;
        /// <summary>
        /// Static, so every instance of the service serializes its lazy initialization on the same
        /// lock.
        /// </summary>
        static object lockObject = new object ();
        #endregion member

        #region Constructor region

        public VaultProcessorService()
        {
        }
        #endregion


        #region IVaultProcessorService Members

        public IVaultProcessor VaultProcessor
        {
            get
            {
                if (vaultProcessor == null)
                {
                    lock (lockObject)
                    {
                        // Checked again inside the lock so that two threads which both saw null
                        // create only one processor.
                        if(vaultProcessor == null)
                        {
                            IVaultProcessor processor = new JalvoVan.Std.Client.VaultProcessor.VaultProcessor();
                            // Reading the configuration here may build it while this thread
                            // already holds lockObject; Monitor locks are re-entrant, so the
                            // nested lock does not block. The processor keeps the configuration it
                            // gets now, so a later assignment to VaultConfiguration does not reach
                            // it.
                            processor.VaultClientConfiguration = this.VaultConfiguration;
                            vaultProcessor = processor;
                        }
                    }
                }
                return vaultProcessor;

            }
        }

        /// <summary>
        /// indicates the Vault client configuration
        /// </summary>
        [ComVisible(false)]
        public IVaultClientConfiguration VaultConfiguration
        {
            set { vaultClientConfiguration = value; }
            get
            {
                try
                {
                    if (vaultClientConfiguration == null)
                    {
                        lock (lockObject)
                        {
                            if(vaultClientConfiguration == null)
                          {
                            // Needs smSession to have been set by Init or IsEnabled first. The
                            // section and key below select the XML node whose outer XML the helper
                            // turns into the configuration object.
                            ISmRawConfig smRawConfig = smSession.Config as ISmRawConfig;
                            JalvoVan.Std.SystemConfiguration.Service.Client.IConfiguration configuration = smRawConfig.SystemConfiguration as JalvoVan.Std.SystemConfiguration.Service.Client.IConfiguration;
                            IVaultClientConfigurationHelper vaultClientConfigurationHelper = new VaultClientConfigurationHelper();
                            XmlNode vaultClientConfigurationNode = (XmlNode)configuration["jalvovan.std.vaultClient.config", "vaultClientConfiguration"];
                            vaultClientConfiguration = vaultClientConfigurationHelper.GetConfiguration(vaultClientConfigurationNode.OuterXml);
                           }
                        }
                    }
                    return vaultClientConfiguration;
                }
                catch (Exception exc)
                {

                    // A failure while building the configuration is logged and rethrown unchanged;
                    // the field stays null, so the next read tries again.
                    SystemLogger.WriteError("Error while OpenSessions, Reason: " + exc.ToString());
                    throw;
                }
            }
        }


        #endregion
               
        #region ISmService Members

        public void Close()
        {
        }

        public void Init(SmSession Session)
        {
            this.smSession = Session;
        }

        public bool IsEnabled(SmSession Session, out object Reason)
        {
            // A session already set by Init or by an earlier call is kept, not replaced.
            if (this.smSession == null)
            {
                this.smSession = Session;
            }
            // The service is always reported as enabled, with a new empty object as the reason.
            Reason = new object();
            return true;
        }

        public void LogIn()
        {
        }

        public void LogOff()
        {
        }

        #endregion
    }
}
