/*
 * Creates the smart box grid data source for a given SmartBoxType value.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.Data.Controls
{
	public interface ISmartBoxDataSourceFactory
	{
		ISmartBoxDataSource CreateSmartBoxDataSource(SmartBoxType boxType);
	}
}
