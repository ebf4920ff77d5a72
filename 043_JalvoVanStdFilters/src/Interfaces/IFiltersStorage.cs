/*
 * Exposes stored items only through a non-generic enumerator.
 */
using System.Collections;

namespace JalvoVan.Std.Filters.Interfaces
{
	public interface IFiltersStorage
	{
		IEnumerator GetEnumerator();
	}
}
