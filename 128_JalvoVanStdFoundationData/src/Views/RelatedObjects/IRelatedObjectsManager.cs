/*
 * Public entry point that gets related-object views per source class and display settings,
 * optionally choosing public settings, and deletes them per override level.
 */
namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	public interface IRelatedObjectsManager
	{
		IRelatedObjectsView GetView(short sourceClassId);
		IRelatedObjectsView GetView(short sourceClassId, bool publicSettings);
		void DeleteView(short sourceClassId, OverrideLevel overrideLevel);

		IDisplaySettings GetDisplaySettings();
		IDisplaySettings GetDisplaySettings(bool publicSettings);
		void DeleteDisplaySettings(OverrideLevel overrideLevel);
	}
}
