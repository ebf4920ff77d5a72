/*
 * Display settings holding a view page size, saved at a chosen override level.
 */
namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	public interface IDisplaySettings
	{
		short ViewPageSize { get; set; }
		void Save(OverrideLevel overrideLevel);
	}
}
