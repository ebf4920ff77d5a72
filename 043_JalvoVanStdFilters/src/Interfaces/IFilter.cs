/*
 * A filter as a set of definitions that can report emptiness.
 */
using System.Collections;

namespace JalvoVan.Std.Filters.Interfaces
{
	public interface IFilter
	{
		IEnumerable Definitions { get; }
		bool IsEmpty();
	}
}
