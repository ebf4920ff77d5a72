using System.Collections;
using System.IO;

namespace JalvoVan.Std.Gateway.Service.Interfaces
{
	/// <summary>
	/// Remoting contract of the gateway's Broker object, shared by the service and its remote
	/// clients (the BizTalk receive adapter).
	/// </summary>
	public interface IBroker
	{
		/// <summary>
		/// Exported objects (one Stream each) of the queued requests addressed to source; -1 takes all.
		/// </summary>
		ArrayList RetrieveUpdates(string source, int maxRequests);

		Stream RetrieveObject(string xml, short outFilter, int linksDepth, string source);
	}
}
