using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Web.UI.WebControls.ObjectTreeGrid;

namespace JalvoVan.Std.Web.UI.WebControls.WorkFlow
{
	/// <summary>
	/// The tasks of a workflow node that the executor can perform on the leading object, one row with a check box each (value
	/// "classId|objectId" of the task's object); the rows checked come back as SelectedNodes.
	/// </summary>
	public class TaskGrid : WebControl, INamingContainer, IPostBackDataHandler
	{
		private ArrayList selectedNodes = new ArrayList();
		private ISmObject executor;
		private object leadingObject;

		public TaskGrid() : base(HtmlTextWriterTag.Table)
		{
		}

		public int NodeObjectId
		{
			get { return ViewState["NodeObjectId"] == null ? 0 : (int)ViewState["NodeObjectId"]; }
			set { ViewState["NodeObjectId"] = value; }
		}

		/// <summary>The user object that performs the tasks.</summary>
		public ISmObject Executor
		{
			get { return executor; }
			set { executor = value; }
		}

		/// <summary>The object the tasks are performed for (the process or the document of the page).</summary>
		public object LeadingObjectAsISmObject
		{
			get { return leadingObject; }
			set { leadingObject = value; }
		}

		/// <summary>The rows checked (ObjectTreeGridNode).</summary>
		public ArrayList SelectedNodes
		{
			get { return selectedNodes; }
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			selectedNodes.Clear();
			foreach (string value in (postCollection[postDataKey] ?? String.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] ids = value.Split('|');
				selectedNodes.Add(new ObjectTreeGridNode(new ObjectIdentifier(int.Parse(ids[0]), int.Parse(ids[1]), null, null)));
			}
			return false;
		}

		public void RaisePostDataChangedEvent()
		{
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Page.RegisterRequiresPostBack(this);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (NodeObjectId <= 0) return;
			ISmTasks tasks = SessionUtility.GetFlowStore().OpenNode(NodeObjectId).Tasks;
			for (int i = 0; i < tasks.Count; i++)
			{
				if (!Utilities.TaskCanBePerformed(tasks[i], LeadingObjectAsISmObject, Executor)) continue;
				ISmRawTask task = (ISmRawTask)tasks[i];
				writer.Write("<tr><td><input type=\"checkbox\" name=\"" + UniqueID + "\" value=\"" + task.ClassID + "|" + task.ObjectID + "\" /></td><td>"
					+ HttpUtility.HtmlEncode(tasks[i].Name) + "</td></tr>");
			}
		}
	}
}
