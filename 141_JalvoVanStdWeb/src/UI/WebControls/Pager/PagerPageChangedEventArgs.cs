/*
 * Holds the page index that a pager page change reports; it is set once in the constructor and can
 * only be read.
 */
using System;

namespace JalvoVan.Std.Web.UI.WebControls.Pager
{
	public class PagerPageChangedEventArgs : EventArgs
	{
		private int newPageIndex;

		public PagerPageChangedEventArgs(int clickedPageIndex)
		{
			newPageIndex = clickedPageIndex;
		}

		public int NewPageIndex
		{
			get{ return newPageIndex;}
		}
	}
}
