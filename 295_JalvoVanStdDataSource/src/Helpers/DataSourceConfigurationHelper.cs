/*
 * Reads the data sources of one configuration set through IConfiguration. It yields the default
 * replication id, taken from the defaultDataSource key or else from the first element under
 * dataSources. It also builds a table of aliases keyed by replication id, for every item or only
 * for the default one. The configuration is read again on each call and nothing is cached.
 */
using System.Collections;
using System.Xml;
using JalvoVan.Std.DataSource.Exceptions;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.DataSource.Helpers
{
    /// <summary>Which data sources of the configuration a list holds.</summary>
    public enum DataSourceKey
    {
        All,
        Default
    }

    /// <summary>
    /// Reads the data sources from the configuration set "jalvovan.std.dataSources.config":
    /// &lt;dataSources&gt;&lt;item replicationId="..." alias="..." /&gt;...&lt;/dataSources&gt; and the key
    /// "defaultDataSource" (a replication id; else the first item's).
    /// </summary>
    public class DataSourceConfigurationHelper
    {
        public const string ConfigurationSetName = "jalvovan.std.dataSources.config";
        public const string DataSourcesKeyName = "dataSources";
        public const string DefaultDataSourceKeyName = "defaultDataSource";

        private readonly IConfiguration m_configuration;

        public DataSourceConfigurationHelper(IConfiguration configuration)
        {
            m_configuration = configuration;
        }

        public string GetDefaultDataSourceReplicationId()
        {
            object id = m_configuration[ConfigurationSetName, DefaultDataSourceKeyName];
            // A null id or one whose text is empty falls through to the first item, so "" gives
            // the first item's replicationId.
            if (id != null && id.ToString().Length > 0)
                return id.ToString();
            XmlElement items = m_configuration[ConfigurationSetName, DataSourcesKeyName] as XmlElement;
            // "*" selects the first child element and skips text and comment nodes. The method
            // returns null when the set holds no dataSources element or that element has no child
            // element. When the attribute is absent, GetAttribute gives an empty string rather
            // than null.
            XmlElement first = items == null ? null : items.SelectSingleNode("*") as XmlElement;
            return first == null ? null : first.GetAttribute("replicationId");
        }

        /// <summary>Alias by replication id.</summary>
        public Hashtable GetDatabaseListFromSystemConfiguration(DataSourceKey key)
        {
            Hashtable list = new Hashtable();
            XmlElement items = m_configuration[ConfigurationSetName, DataSourcesKeyName] as XmlElement;
            if (items == null)
                return list;
            // The default id is taken only when the stored value is a string. When the key is
            // missing or holds another type, defaultId stays null and every item is kept, as with
            // All; there is no fall back to the first item here.
            string defaultId = key == DataSourceKey.Default ? (m_configuration[ConfigurationSetName, DefaultDataSourceKeyName] as string) : null;
            foreach (XmlNode node in items.ChildNodes)
            {
                XmlElement item = node as XmlElement;
                if (item == null)
                    continue;
                string replicationId = item.GetAttribute("replicationId");
                // Every element is checked before the filter, so an item without replicationId
                // throws even when it would not be in the result. Non-element children are
                // skipped. With duplicate ids, the later item's alias overwrites the earlier one.
                if (replicationId.Length == 0)
                    throw new DataSourceConfigurationException("A data source of " + ConfigurationSetName + " has no replicationId");
                if (defaultId == null || defaultId == replicationId)
                    list[replicationId] = item.GetAttribute("alias");
            }
            return list;
        }
    }
}
