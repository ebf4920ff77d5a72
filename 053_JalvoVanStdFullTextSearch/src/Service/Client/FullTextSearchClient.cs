namespace JalvoVan.Std.FullTextSearch.Service.Client 
{
	using System;

	using System.Runtime.InteropServices;


	using JalvoVan.Std.FullTextSearch.WebService;
	/// <summary>
	/// The class exposes no class interface of its own, so COM clients reach it only through
	/// IFullTextSearchClient.
	/// </summary>
	[Guid("3FDCCE61-E5A8-44de-BE83-5EDD3CA4EB06")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class FullTextSearchClient : IFullTextSearchClient 
	{
		#region Helpers

/// <summary>
/// Validates the parameters.
/// </summary>
/// <param name="parameterValue">The value of the parameter</param>
/// <param name="parameterName">Name of the parameter.</param>
private void ValidateParameter(string parameterValue, string parameterName)
{
	if(parameterValue == null)
	{
		// Reports the caller's parameter name so COM clients can see which argument was missing.
		throw new ArgumentNullException(parameterName);
	}
}

/// <summary>
/// Validates the query parameters.
/// </summary>
/// <param name="serverName">Name of the server.</param>
/// <param name="machineName">Name of the machine.</param>
/// <param name="catalogName">Name of the catalog.</param>
/// <param name="query">The query.</param>
private void ValidateParameters(string serverName, string machineName, string catalogName,string query)
{
	// Only null is rejected; empty strings pass through to the URI building and the service call.
	ValidateParameter(serverName,"serverName");
	ValidateParameter(machineName,"machineName");
	ValidateParameter(catalogName,"catalogName");
	ValidateParameter(query,"query");
}

		#endregion

		#region IFullTextSearchClient Members

		/// <summary>
		/// Executes the search.
		/// </summary>
		/// <param name="serverName">Name of the JalvoVan FTS server. May or may not be a URI.</param>
		/// <param name="machineName">Name of the machine, where the catalog resides.</param>
		/// <param name="catalogName">Name of the catalog.</param>
		/// <param name="query">The query.</param>
		/// <returns>
		/// The result XML from the web service call.
		/// </returns>
		public string Search(string serverName, string machineName, string catalogName,string query)
		{
			ValidateParameters(serverName,machineName,catalogName,query);
			if(serverName.IndexOf("/") > -1 || serverName.StartsWith("http"))
			{
				Uri u = new Uri(serverName);
				serverName = u.Host;
			}
			FullTextSearchService service = new FullTextSearchService();
			// Scheme, port and path come from the service address setting, so whatever the
			// caller passed only chooses the host.
			UriBuilder address = new UriBuilder(service.Url);
			address.Host = serverName;
			service.Url = address.Uri.ToString();
			return service.Search(machineName,catalogName,query);
		}
		#endregion
	}
}
