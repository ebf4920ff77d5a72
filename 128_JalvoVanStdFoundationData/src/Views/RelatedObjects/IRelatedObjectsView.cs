/*
 * Views for one source class, saved together at an override level.
 */
namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	public interface IRelatedObjectsView
	{
		short SourceClassId { get; }
		IViewsCollection Views { get; }
		void Save(OverrideLevel overrideLevel);
	}
}
