using JalvoVan.Std.SessionManagement.Connection.Providers;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface ISmRuntimeProvider
    {
        /// <summary>
        /// Supplies the JalvoVan runtime instance.
        /// </summary>
        IJalvoVanRuntime GetJalvoVanRuntime();
    }
}
