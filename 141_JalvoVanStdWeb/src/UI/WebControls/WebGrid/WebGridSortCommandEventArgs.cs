using System;
using JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo;

namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// <see cref="WebGrid"/>WebGridSortCommandEventHandler delegate.
	/// </summary>
	public class WebGridSortCommandEventArgs : EventArgs
	{

		/// <summary>
		/// Holds the caller's collection itself, so later changes to it are seen by handlers.
		/// </summary>
		private ColumnInfoCollection sortColumns;

		/// <summary>
		/// Provides data for an event that occurs when the grid is sorted
		/// </summary>
		/// <param name="sortColumns">The columns to sort by.</param>
		public WebGridSortCommandEventArgs(ColumnInfoCollection sortColumns)
		{
			// A null collection is accepted and returned unchanged by SortColumns.
			this.sortColumns = sortColumns;
		}
		//=====================================================================
		// Public properties
		//=====================================================================
		/// <summary>
		/// Returns a <see cref="ColumnInfoCollection"/> 
		/// </summary>
		public ColumnInfoCollection SortColumns
		{
			get
			{
				return sortColumns;
			}
		}
	}
}
