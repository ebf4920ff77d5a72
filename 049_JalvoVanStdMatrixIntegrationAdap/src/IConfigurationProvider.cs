/*
 * Contract for producing a fresh IConfiguration object on each CreateConfiguration call.
 */
using JalvoVan.Std.SystemConfiguration.Service.Client;
using JalvoVan.Std.SessionManagement.Authentication;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager
{
    public interface IConfigurationProvider
    {
        IConfiguration CreateConfiguration();
    }
}
