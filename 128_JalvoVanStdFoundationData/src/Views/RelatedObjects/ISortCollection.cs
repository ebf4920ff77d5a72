/*
 * Ordered, indexable list of sort entries with IList-style Add, Insert and IndexOf.
 */
namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	public interface ISortCollection
	{
		ISortInfo this[int index]	{ get; }
		int Count { get; }

		int Add(ISortInfo value);
		void Insert(int index, ISortInfo value);
		void Remove(ISortInfo value);
		int IndexOf(ISortInfo value);
		bool Contains(ISortInfo value);
		void Clear();
	}
}
