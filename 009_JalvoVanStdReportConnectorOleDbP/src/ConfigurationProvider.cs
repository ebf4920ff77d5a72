/*
 * Supplies configuration by calling the service client's Create factory on every request, without
 * caching the result.
 */
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.ReportConnector.OleDbProvider
{
	#region IConfigurationProvider Members

	public class ConfigurationProvider : IConfigurationProvider
	{
		
		public IConfiguration Configuration()
		{
			return JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create();
		}
	}

	#endregion
}
