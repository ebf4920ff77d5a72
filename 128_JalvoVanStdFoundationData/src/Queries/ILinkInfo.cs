using JalvoVan.Std.Constants;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
namespace JalvoVan.Std.Foundation.Data.Queries
{
	/// <summary>
	/// Interface for ILinkInfo
	/// </summary>
	public interface ILinkInfo
	{
		/// <summary>
		/// Link class
		/// </summary>
		ISmClass SmLinkClass { get; }
	}
}
