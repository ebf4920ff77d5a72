/*
 * Wraps Configuration.Create behind an interface, and the manager reads its settings through each
 * configuration it returns.
 */
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    public class ConfigurationProvider : IConfigurationProvider {
        public IConfiguration CreateConfiguration() {
            return Configuration.Create();
        }

    }
}
