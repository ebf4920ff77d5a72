/*
 * Read-only description of an object tree: its root classes and hierarchical view.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.Data.Object;

namespace JalvoVan.Std.VC.Data.Controls
{
	public interface IObjectTreeDataInfo
	{
		ISmClasses RootClasses { get;}
		IHierarchicalView HierarchicalView { get;}
	}
}
