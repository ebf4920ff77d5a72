using System;
using System.Collections;
using System.Web;

namespace JalvoVan.Std.Web.Context
{
	/// <summary>The breadcrumb of one view, kept in the user's session.</summary>
	public class ContextManager
	{
		private const string SessionKeyPrefix = "JalvoVan.Std.Web.Context.";
		private ArrayList items;

		/// <summary>Takes the breadcrumb of the view (a new one when the session has none).</summary>
		public void Init(string viewId)
		{
			string key = SessionKeyPrefix + viewId;
			items = HttpContext.Current.Session[key] as ArrayList;
			if (items == null)
			{
				items = new ArrayList();
				HttpContext.Current.Session[key] = items;
			}
		}

		public int Count { get { return items.Count; } }

		public ContextItem Item(int index) { return (ContextItem)items[index]; }

		public ContextItem GetLast() { return items.Count == 0 ? null : (ContextItem)items[items.Count - 1]; }

		/// <summary>Adds the step; a step that is already there cuts the breadcrumb back to it.</summary>
		public void Add(ContextItem item)
		{
			if (item.IsClearContexts())
				items.Clear();
			for (int i = 0; i < items.Count; i++)
			{
				if (((ContextItem)items[i]).ContextId == item.ContextId)
				{
					items.RemoveRange(i, items.Count - i);
					break;
				}
			}
			items.Add(item);
		}
	}
}
