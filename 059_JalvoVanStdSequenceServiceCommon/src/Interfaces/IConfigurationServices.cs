/*
 * Gives access to the Common, Server and Client configuration sections and a namespace manager for
 * querying them. It also stores and returns the client and server cache hash keys.
 */
using System.Xml;

namespace JalvoVan.Std.Sequence.Service.Common.Interfaces
{
    public interface IConfigurationServices
    {
        string GetClientCacheHashKey();

        string GetServerCacheHashKey();

        void SaveClientCacheHashKey(string key);

        void SaveServerCacheHashKey(string key);

        XmlNamespaceManager GetNamespaceManager(XmlNode node, string alias);

        XmlNode GetCommonConfiguration();

        XmlNode GetServerConfiguration();

        XmlNode GetClientConfiguration();
    }
}
