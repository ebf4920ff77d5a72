using System;

namespace JalvoVan.Std.Web.UI.WebControls.Filters
{
	/// <summary>One filter of a filter list: its id, its caption and whether it is applied.</summary>
	[Serializable]
	public class FilterItem
	{
		private string id;
		private string caption;
		private bool selected;

		public FilterItem(string id, string caption, bool selected)
		{
			this.id = id;
			this.caption = caption;
			this.selected = selected;
		}

		public string Id { get { return id; } }
		public string Caption { get { return caption; } }
		public bool Selected { get { return selected; } set { selected = value; } }
	}
}
