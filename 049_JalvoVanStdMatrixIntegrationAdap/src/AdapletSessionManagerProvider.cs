/*
 * Hands out the one process-wide manager, so all callers share its user maps and sessions.
 */
namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    public class AdapletSessionManagerProvider : IAdapletSessionManagerProvider {
        public IAdapletSessionManager GetSessionManager() {
            return AdapletSessionManager.Instance;
        }
    }
}
