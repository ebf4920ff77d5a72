/*
 * Creates a new, empty Hashtable-backed NodeAttributesCollection on each call, so no two calls
 * return the same instance.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom
{
	public class NodeAttributesFactory : INodeAttributesFactory
	{
		#region INodeAttributesFactory Members

		public INodeAttributes CreateNodeAttributes()
		{
			return new NodeAttributesCollection();
		}
		#endregion
	}
}
