/*
 * Reads one boolean flag, addressed by a URI and key, from the system configuration.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using System;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanConfigurationKeys : IConfigurationKeys
    {
        private IConfiguration sysConfig;
        private string uri;
        private string key;
        public JalvoVanConfigurationKeys(string uri, string key, IConfiguration sysConfig)
        {
            this.uri = uri;
            this.key = key;
            this.sysConfig = sysConfig;
        }
        #region IConfigurationKeys Members

        public bool SupportKey
        {
            get
            {
                try
                {
                    // Any exception, such as a missing entry or a value that does not unbox to
                    // bool, makes the flag read as false.
                    return (bool)sysConfig[uri, key];
                }
                catch (Exception)
                {
                    return false;
                }

            }
        }

        #endregion
    }
}
