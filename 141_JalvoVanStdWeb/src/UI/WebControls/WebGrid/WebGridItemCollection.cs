using System;
using System.Web.UI;

namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// A list of WebGridItems stored in a WebGrid.
	/// </summary>
	public class WebGridItemCollection : System.Collections.CollectionBase
	{
		#region Constructors
		public WebGridItemCollection() 
		{
		}
		/// <summary>
		/// Inserts a WebGridItem into the current collection.
		/// </summary>
		/// <param name="value">the added WebGridItem.</param>
		/// <returns>Index of newly added WebGridItem.</returns>
		internal int Add(WebGridItem value)
		{
			// Internal so only the grid fills the collection through Add; outside callers can
			// still use Insert and the indexer.
			return List.Add(value);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Gets the index of a WebGridItem in the current 
		/// collection.
		/// </summary>
		/// <param name="value">the WebGridItem whose index to be determined.</param>
		/// <returns>Index of a WebGridItem object if it is found, otherwise -1.</returns>
		public int IndexOf(WebGridItem value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Gets or sets the WebGridItem from the collection at
		/// the specified index.
		/// </summary>
		public WebGridItem this[int index]
		{
			get
			{
				// The cast throws if the slot holds anything other than a WebGridItem.
				return ((WebGridItem)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		/// <summary>
		/// Inserts a WebGridItem into the current collection at the
		/// specified position.
		/// </summary>
		/// <param name="index">Index from where insert the WebGridItem.</param>
		/// <param name="value">WebGridItem object to insert.</param>
		public void Insert(int index, WebGridItem value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Removes the specified WebGridItem from the collection.
		/// </summary>
		/// <param name="value">the WebGridItem to remove.</param>
		public void Remove(WebGridItem value)
		{
			// Removes only the first match by reference equality; it is a no-op if the item is
			// absent.
			List.Remove(value);
		}

		/// <summary>
		/// Determines whether the specified WebGridItem is in the list.
		/// </summary>
		/// <param name="value">the WebGridItem to check.</param>
		/// <returns>True if the specified WebGridItem is in the list, 
		/// otherwise false</returns>
		public bool Contains(WebGridItem value)
		{
			return List.Contains(value);
		}
		#endregion
	}
}
