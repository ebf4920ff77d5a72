/*
 * Extends IGridDataSource with read-only object grid info and a settable table definition.
 */
using JalvoVan.Std.VC.Data.Object;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.Data.Controls
{
	public interface IObjectGridDataSource : IGridDataSource
	{
		IObjectGridDataInfo ObjectGridDataInfo { get; }

		ITableDefinition TableDefinition { get; set; }
	}
}
