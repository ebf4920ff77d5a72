/*
 * Contract for an ordered, enumerable collection of views reachable by position or by string id;
 * sorting accepts only a ViewNameAscendingComparer.
 */
using System.Collections;

namespace JalvoVan.Std.Foundation.Data.Views.Navigation
{
	public interface IViewCollection : IEnumerable
	{
		void Add(IView view);
		void AddRange(IViewCollection views);
		void Clear();
		int Count { get; }
		bool Contains(IView view);
		 
		void Insert(int index, IView view);
		void Remove(IView view);
		void RemoveAt(int index);

		void Sort(ViewNameAscendingComparer viewComparer);
		
		IView this[int index] { get; }
		IView this[string id] { get; }
	}
}
