using JalvoVan.Std.Web.ClientSide;

namespace JalvoVan.Std.Web.ClientSide
{
	/// <summary>
	/// The interface is used to access ClientSideSupport object
	/// The object can provide all objects and functions dealing with client side features
	/// </summary>
	public interface IClientSideProvider
	{
		/// <summary>
		/// Callers reach all client script features through this single object.
		/// </summary>
		IClientSideSupport ClientSideSupport {get;}
	}
}
