/*
 * An immutable saved-query entry holding an id and a name. It compares by name, so sorting a list
 * of entries orders them alphabetically by FilterName.
 */
using System;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
	public class SavedQueryFilterItem: ISavedQueryFilterItem, IComparable
	{
		private readonly int filterId;
		private readonly string filterName;

		public SavedQueryFilterItem(int filterId, string filterName)
		{
			this.filterId = filterId;
			this.filterName = filterName;
		}

		#region Implementation of ISavedQueryFilterItem

		public int FilterId
		{
			get { return filterId; }
		}

		public string FilterName
		{
			get { return filterName; }
		}

		#endregion

		#region Implementation of IComparable

		/// <summary>
		/// Any argument that is not an ISavedQueryFilterItem, including null, returns 1, so this
		/// item sorts after it.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (!(obj is ISavedQueryFilterItem))
				return 1;

			var savedQueryFilter =(ISavedQueryFilterItem)obj;
			// Only names are compared, so two items with different ids but equal names compare as
			// 0; a null FilterName on this item throws.
			return FilterName.CompareTo(savedQueryFilter.FilterName);
		}

		#endregion
	}
}
