/*
 * Declares a factory that creates new INodeAttributes instances.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface INodeAttributesFactory
	{
		INodeAttributes CreateNodeAttributes();
	}
}
