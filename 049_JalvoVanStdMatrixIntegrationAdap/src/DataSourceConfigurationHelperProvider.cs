/*
 * Wraps each given configuration in a new helper, and the manager asks for one on every connection
 * to look up database ids.
 */
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    class DataSourceConfigurationHelperProvider : IDataSourceConfigurationHelperProvider {
        public IDataSourceConfigurationHelperWrapper CreateDataSourceConfigurationHelper(IConfiguration configuration) {
            return new DataSourceConfigurationHelperWrapper(configuration);
        }
    }
}
