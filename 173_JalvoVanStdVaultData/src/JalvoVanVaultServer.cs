/*
 * Reads one vault server's settings from the attributes of its XML element in the constructor and
 * exposes them read-only.
 */
using System.Xml;
using JalvoVan.Std.Vault.Data.Interfaces;

namespace JalvoVan.Std.Vault.Data
{
    /// <summary>
    /// A vault server read from its configuration element:
    /// &lt;vaultServer vaultId="1" machineIP="127.0.0.1" port="8734" sslPort="8735" /&gt;.
    /// </summary>
    public class JalvoVanVaultServer : IJalvoVanVaultServer
    {
        public JalvoVanVaultServer(XmlElement element)
        {
            // vaultId is required: a missing attribute reads as empty text, and int.Parse throws
            // FormatException.
            VaultId = int.Parse(element.GetAttribute("vaultId"));
            MachineIP = element.GetAttribute("machineIP");
            // A missing port or sslPort becomes 0, while a present but non-numeric one throws.
            Port = element.HasAttribute("port") ? int.Parse(element.GetAttribute("port")) : 0;
            SSLPort = element.HasAttribute("sslPort") ? int.Parse(element.GetAttribute("sslPort")) : 0;
        }

        public int VaultId { get; private set; }

        public string MachineIP { get; private set; }

        public int Port { get; private set; }

        public int SSLPort { get; private set; }
    }
}
