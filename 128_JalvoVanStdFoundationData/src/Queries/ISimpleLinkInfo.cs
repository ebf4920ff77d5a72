using JalvoVan.Std.Constants;
using BFCOMPUB = JalvoVan.Std.Constants.BFCOMPUB;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
namespace JalvoVan.Std.Foundation.Data.Queries
{
	/// <summary>
	/// Interface for SimpleLinkInfo
	/// </summary>
	public interface ISimpleLinkInfo : ILinkInfo
	{
		/// <summary>
		/// second class of link
		/// </summary>
		ISmClass SmSecondClass{get;}
		/// <summary>
		/// link's direction
		/// </summary>
		BFCOMPUB.TLinkDefinition LinkDirection
		{
			get;
			// Writable, so callers can change the direction after the link info exists; readers
			// should not cache it.
			set;
		}
	}
}
