/*
 * Produces a filter definition from a node type, product and product view.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Filters.Interfaces
{
	public interface IFilterPreserve
	{
		IFilterDefinition GetValue(INodeType sourceNodeType, IProduct product, IProductView productView);
	}
}
