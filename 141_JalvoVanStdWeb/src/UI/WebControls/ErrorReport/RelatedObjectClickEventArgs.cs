/*
 * Carries the id of a clicked related object to event handlers; it is set once at construction and
 * then only read.
 */
using System;

namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>
	/// Summary description for RelatedObjectClickEventArgs.
	/// </summary>
	public class RelatedObjectClickEventArgs : EventArgs
	{
		private string id;
		public RelatedObjectClickEventArgs(string id)
		{
			this.id = id;
		}
		public string Id
		{
			get{return id;}
		}
	}
}
