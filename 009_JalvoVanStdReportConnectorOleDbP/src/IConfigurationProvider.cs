/*
 * Contract that hands out a configuration object each time it is asked.
 */
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.ReportConnector.OleDbProvider
{
    public interface IConfigurationProvider
    {
        IConfiguration Configuration();
    }
}
