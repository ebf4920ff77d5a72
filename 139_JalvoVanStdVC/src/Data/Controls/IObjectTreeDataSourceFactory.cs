/*
 * Creates an object tree data source from a set of root objects and a hierarchical view.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.Data.Object;

namespace JalvoVan.Std.VC.Data.Controls
{
	public interface IObjectTreeDataSourceFactory
	{
		IObjectTreeDataSource CreateDataSource(ISmMultiObjects smRootObjects, IHierarchicalView hierarchicalView);
	}
}
