using System;

namespace JalvoVan.Std.Web.UI.WebControls.DirectoriesTree
{
	/// <summary>The directory clicked in a directories tree.</summary>
	public class DirectoriesTreeClickEventArgs : EventArgs
	{
		private string path;

		public DirectoriesTreeClickEventArgs(string path)
		{
			this.path = path;
		}

		public string Path
		{
			get { return path; }
		}
	}
}
