/*
 * Extends ITreeDataSource with a tree filter switch, read-only tree info and a settable table
 * definition.
 */
using JalvoVan.Std.VC.Data.Object;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.Data.Controls
{
	public interface IObjectTreeDataSource : ITreeDataSource
	{
		// Properties
		bool ApplyTreeFilters { get; set; }
		IObjectTreeDataInfo ObjectTreeDataInfo { get; }
		ITableDefinition TableDefinition { get; set; }
	}
}
