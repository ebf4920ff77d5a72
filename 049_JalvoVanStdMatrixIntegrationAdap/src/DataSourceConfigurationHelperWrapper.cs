/*
 * Forwards data source lookups to a DataSourceConfigurationHelper that is built once from the
 * configuration passed in.
 */
using JalvoVan.Std.DataSource.Helpers;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using System.Collections;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    class DataSourceConfigurationHelperWrapper : IDataSourceConfigurationHelperWrapper {
        private DataSourceConfigurationHelper m_dataSourceConfigurationHelper;
        public DataSourceConfigurationHelperWrapper(IConfiguration configuration) {
            m_dataSourceConfigurationHelper = new DataSourceConfigurationHelper(configuration);
        }
        /// <summary>
        /// The manager reads this as the authentication database id and fails the login when it is
        /// null.
        /// </summary>
        public string GetDefaultDataSourceReplicationId() {
            return m_dataSourceConfigurationHelper.GetDefaultDataSourceReplicationId();
        }

        /// <summary>
        /// Returns the helper's Hashtable for the given key unchanged.
        /// </summary>
        public Hashtable GetDatabaseListFromSystemConfiguration(DataSourceKey key) {
            return m_dataSourceConfigurationHelper.GetDatabaseListFromSystemConfiguration(key);
        }
    }
}
