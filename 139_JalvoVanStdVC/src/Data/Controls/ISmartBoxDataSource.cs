using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.Data.Controls
{
	/// <summary>
	/// A grid data source for one smart box, adding its type info plus unread and read item counts.
	/// </summary>
	public interface ISmartBoxDataSource : IGridDataSource
	{
		ISmartBoxDataInfo SmartBoxDataInfo { get; }

		int UnreadItemsCount { get; }
		int ReadItemsCount { get; }
	}
}
