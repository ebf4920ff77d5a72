/*
 * Declares a receiver that accepts an IFilter through SetFilter.
 */
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface IFilterClient
	{
		void SetFilter(IFilter filter);
	}
}
