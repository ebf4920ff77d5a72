/*
 * Declares the enumerable list type returned by an error item's AssociatedData, holding related
 * data entries that can be reached by index, searched and edited.
 */
using System.Collections;

namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Summary description for IRelatedDataCollection.
	/// </summary>
	public interface IRelatedDataCollection : IEnumerable
	{
		int Count {get;}
		IRelatedData this[int index] {get; set;}
		void Add(IRelatedData data);
		void Remove(IRelatedData item);
		void RemoveAt(int index);
		int IndexOf(IRelatedData item);
		void Clear();
	}
}
