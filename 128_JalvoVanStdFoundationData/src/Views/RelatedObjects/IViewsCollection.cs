/*
 * Indexable list contract of related-object views, separate from the navigation IViewCollection.
 */
namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	public interface IViewsCollection
	{
		IView this[int index]	{ get; }
		int Count { get; }

		int Add(IView value);
		void Insert(int index, IView value);
		void Remove(IView value);
		int IndexOf(IView value);
		bool Contains(IView value);
		void Clear();
	}
}
