using JalvoVan.Std.SessionManagement.Connection.Providers;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    /// <summary>
    /// Puts JalvoVanRuntime.GetInstance behind an interface that tests can replace.
    /// </summary>
    class SmRuntimeProvider : ISmRuntimeProvider {
        public IJalvoVanRuntime GetJalvoVanRuntime() {
            return JalvoVanRuntime.GetInstance();
        }
    }
}
