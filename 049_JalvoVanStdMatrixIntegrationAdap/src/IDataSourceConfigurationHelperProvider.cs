/*
 * Builds a data source helper from an IConfiguration and exposes two lookups on it: a database
 * list and a default replication id.
 */
using JalvoVan.Std.SystemConfiguration.Service.Client;
using System.Collections;
using JalvoVan.Std.DataSource.Helpers;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface IDataSourceConfigurationHelperProvider
    {
        IDataSourceConfigurationHelperWrapper CreateDataSourceConfigurationHelper(IConfiguration configuration);
    }

    public interface IDataSourceConfigurationHelperWrapper
    {
        /// <summary>
        /// The result is a non-generic Hashtable, so callers must cast its keys and values.
        /// </summary>
        Hashtable GetDatabaseListFromSystemConfiguration(DataSourceKey key);
        string GetDefaultDataSourceReplicationId();
    }
}
