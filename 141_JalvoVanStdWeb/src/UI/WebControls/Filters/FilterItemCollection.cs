/*
 * Wraps the base collection's inner list in FilterItem-typed members so callers need no casts;
 * each member forwards directly to List.
 */
using System;

namespace JalvoVan.Std.Web.UI.WebControls.Filters
{
	/// <summary>
	/// Summary description for FilterItemCollection.
	/// </summary>
	[Serializable]
	public class FilterItemCollection : System.Collections.CollectionBase
	{
		public FilterItemCollection ()
		{
		}

		public int Add(JalvoVan.Std.Web.UI.WebControls.Filters.FilterItem value)
		{
			// Returns the new item's index, e.g. 2 when two items are already held; duplicates are
			// kept.
			return List.Add(value);
		}

		public int IndexOf(JalvoVan.Std.Web.UI.WebControls.Filters.FilterItem value)
		{
			// Returns -1 when the item is not in the collection.
			return List.IndexOf(value);
		}

		public JalvoVan.Std.Web.UI.WebControls.Filters.FilterItem this[int index]
		{
			// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
			get {return (JalvoVan.Std.Web.UI.WebControls.Filters.FilterItem)List[index];}
			set {List[index] = value;}
			
		}
		public void Insert(int index, JalvoVan.Std.Web.UI.WebControls.Filters.FilterItem value)
		{
			List.Insert(index, value);
		}

		public void Remove(JalvoVan.Std.Web.UI.WebControls.Filters.FilterItem value) 
		{
			List.Remove(value); 
		}

		public bool Contains(JalvoVan.Std.Web.UI.WebControls.Filters.FilterItem value) 
		{
			return (List.Contains(value)); 
		}
	}
}
