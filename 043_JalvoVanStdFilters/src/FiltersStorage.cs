/*
 * Keeps IFilterPreserve objects in insertion order and hands out an enumerator over them.
 */
using System.Collections;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
    public class FiltersStorage: IFiltersStorage
    {
		private ArrayList filterPreserveList = new ArrayList();

		#region IFiltersStorage Members

		/// <summary>
		/// Not part of IFiltersStorage, so adding requires the concrete FiltersStorage type.
		/// </summary>
		public void AddFilterPreserve(IFilterPreserve filterPreserve)
		{
			filterPreserveList.Add(filterPreserve);
		}

		public IEnumerator GetEnumerator()
		{
			return filterPreserveList.GetEnumerator();
		}

		#endregion
	}
}
