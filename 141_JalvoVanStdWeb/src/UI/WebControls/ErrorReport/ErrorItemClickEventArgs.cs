using System;

namespace JalvoVan.Std.Web.UI.WebControls.ErrorReport
{
	/// <summary>The error item clicked in an error report.</summary>
	public class ErrorItemClickEventArgs : EventArgs
	{
		private IErrorItem errorItem;

		public ErrorItemClickEventArgs(IErrorItem errorItem)
		{
			this.errorItem = errorItem;
		}

		public IErrorItem ErrorItem
		{
			get { return errorItem; }
		}
	}
}
