using System;

namespace JalvoVan.Std.Web.UI.WebControls.WebGrid
{
	/// <summary>
	/// Provides a <see cref="WebGrid"/>WebGridItemEventHandler delegate.
	/// </summary>
	public class WebGridItemEventArgs : EventArgs
	{
		//=====================================================================
		// Member variables
		//=====================================================================
		private WebGridItem gridItem;

		/// <summary>
		/// Provides data for an event that occurs when  one of the items grid is clicked
		/// </summary>
		/// <param name="item">Indicates the <see cref="WebGridItem"/>that is sent to event handler. </param>
		public WebGridItemEventArgs(WebGridItem item)
		{
			// The item is passed on as given, with no null check.
			this.gridItem = item;
		}

		/// <summary>
		/// Returns a <see cref="WebGridItem"/> 
		/// </summary>
		public WebGridItem GridItem
		{
			get
			{
				// Handlers get the same wrapper, so their style changes reach the rendered row.
				return this.gridItem;
			}
		}
	}
}
