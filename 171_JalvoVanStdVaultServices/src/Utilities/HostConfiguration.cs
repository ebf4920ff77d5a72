using System;
using System.Configuration;
using System.IO;

namespace JalvoVan.Std.Vault.Services.Utilities
{
    /// <summary>
    /// The vault server's settings, read from the host's appSettings: Host, Port and SslPort of the
    /// service addresses, VaultRoot (the folder holding one sub-folder per vault id), VaultKeysFile
    /// (the vault keys XML with private keys) and SessionTimeoutMinutes. Relative paths are taken
    /// from the current directory.
    /// </summary>
    public class HostConfiguration
    {
        public string Host
        {
            get { return Setting("Host", "127.0.0.1"); }
        }

        public int Port
        {
            get { return int.Parse(Setting("Port", "8734")); }
        }

        public int SslPort
        {
            get { return int.Parse(Setting("SslPort", "8735")); }
        }

        public static string VaultRoot
        {
            get { return Path.GetFullPath(Setting("VaultRoot", "Vaults")); }
        }

        public static string VaultKeysFile
        {
            get { return Path.GetFullPath(Setting("VaultKeysFile", "VaultKeys.xml")); }
        }

        public static TimeSpan SessionTimeout
        {
            get { return TimeSpan.FromMinutes(double.Parse(Setting("SessionTimeoutMinutes", "30"))); }
        }

        internal static string Setting(string name, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[name];
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
    }
}
