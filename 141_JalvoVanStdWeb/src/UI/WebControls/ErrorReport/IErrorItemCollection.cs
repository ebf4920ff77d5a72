/*
 * Declares an enumerable, index-addressable list of error items that callers can add to, remove
 * from, search by position and empty.
 */
using System.Collections;

namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Summary description for IErrorItemCollection.
	/// </summary>
	public interface IErrorItemCollection : IEnumerable
	{
		int Count {get;}
		IErrorItem this[int index] {get; set;}
		void Add(IErrorItem item);
		void Remove(IErrorItem item);
		void RemoveAt(int index);
		int IndexOf(IErrorItem item);
		void Clear();
	}
}
