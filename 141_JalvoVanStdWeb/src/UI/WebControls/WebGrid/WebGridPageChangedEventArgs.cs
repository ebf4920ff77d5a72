using System;

namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// Provides a <see cref="WebGrid"/>WebGridPageChangedEventHandler delegate.
	/// </summary>
	public class WebGridPageChangedEventArgs : EventArgs
	{
		//=====================================================================
		// Member variables
		//=====================================================================
		private int newPageIndex;

		/// <summary>
		/// Provides data for an event that occurs when the grid's page is changed
		/// </summary>
		/// <param name="newPageIndex">Index of the page to be displayed.</param>
		public WebGridPageChangedEventArgs(int newPageIndex)
		{
			// The index is stored unchecked; it may be out of range or negative.
			this.newPageIndex = newPageIndex;
		}
		//=====================================================================
		// Public properties
		//=====================================================================
		/// <summary>
		/// Returns the index of the new page
		/// </summary>
		public int NewPageIndex
		{
			get
			{
				// This is the page requested, which the handler must apply itself.
				return newPageIndex;
			}
		}
	}
}
