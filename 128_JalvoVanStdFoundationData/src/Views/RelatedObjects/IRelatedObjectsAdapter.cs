/*
 * Internal persistence contract that fills a passed-in view or display settings object, with a
 * flag choosing public settings, and saves or deletes them per OverrideLevel.
 */
namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	internal interface IRelatedObjectsAdapter
	{
		void Fill(IRelatedObjectsView view, bool publicSettings);
		void Fill(IDisplaySettings displaySettings, bool publicSettings);

		void DeleteView(short sourceClassId, OverrideLevel overrideLevel);
		void DeleteDisplaySettings(OverrideLevel overrideLevel);

		void Save(IRelatedObjectsView relateObjectsView, OverrideLevel overrideLevel);
		void Save(IDisplaySettings displaySettings, OverrideLevel overrideLevel);
	}
}
