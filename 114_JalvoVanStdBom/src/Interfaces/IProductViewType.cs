/*
 * Declares a Connect method that takes a link and an integer id.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IProductViewType
	{
		void Connect( ILink link, int id );
	}
}
