namespace JalvoVan.Std.FullTextSearch.Service.Client {
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Dual interface, callable through both vtable and IDispatch; changing this GUID or the method
	/// signature breaks registered COM clients.
	/// </summary>
	[Guid("7C37E761-930F-44d0-8764-8B86EBCF6101")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface IFullTextSearchClient
	{
		/// <summary>
		/// Executes the search.
		/// </summary>
		/// <param name="serverName">Name of the server.</param>
		/// <param name="machineName">Name of the machine.</param>
		/// <param name="catalogName">Name of the catalog.</param>
		/// <param name="query">The query.</param>
		/// <returns>The result XML from the web service call.</returns>
		string Search(string serverName, string machineName, string catalogName, string query);
	}
}
