using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Foundation.Integration.Objects;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace JalvoVan.Std.Web.UI.WebControls.Save
{
	/// <summary>The host application is asked to confirm the save of the package (ticket) of the operation.</summary>
	public class RequestConfirmationEventArgs : EventArgs
	{
		public RequestConfirmationEventArgs(string ticketId, string operationId) { TicketId = ticketId; OperationId = operationId; }
		public string TicketId { get; private set; }
		public string OperationId { get; private set; }
	}

	public delegate void RequestConfirmationEventHandler(object sender, RequestConfirmationEventArgs e);

	/// <summary>The tree was saved: its new ticket and the saved tree (each document with its PLM object and file id).</summary>
	public class SaveCompleteEventArgs : EventArgs
	{
		public SaveCompleteEventArgs(string ticketId, string treeDataSerialized) { TicketId = ticketId; TreeDataSerialized = treeDataSerialized; }
		public string TicketId { get; private set; }
		public string TreeDataSerialized { get; private set; }
	}

	public delegate void SaveCompleteEventHandler(object sender, SaveCompleteEventArgs e);

	/// <summary>
	/// Saves the CAD tree of a state package in the user's PLM session: each document is updated (found by its
	/// object or its file id and component) or created in the first class of its class behaviour, the tree's links
	/// are made with the link class between the two classes, and the roots are linked to the project (LinkClassId,
	/// else the link class between the classes) and to the folder. Shows the tree; the client functions savedClicked()
	/// and cancelClicked() post back the save or the cancel. PerformSave saves when bound. Without ConfirmOk the
	/// save only asks the host application to confirm it (RequestConfirmation).
	/// </summary>
	public class Save : WebControl, INamingContainer, IPostBackEventHandler
	{
		public event EventHandler Cancel;
		public event RequestConfirmationEventHandler RequestConfirmation;
		public event SaveCompleteEventHandler SaveComplete;

		private object Get(string key, object defaultValue) { return ViewState[key] ?? defaultValue; }

		public bool PerformSave { get { return (bool)Get("PerformSave", false); } set { ViewState["PerformSave"] = value; } }
		public bool AddToDesktop { get { return (bool)Get("AddToDesktop", false); } set { ViewState["AddToDesktop"] = value; } }
		public bool ConfirmOk { get { return (bool)Get("ConfirmOk", false); } set { ViewState["ConfirmOk"] = value; } }
		public short LinkClassId { get { return (short)Get("LinkClassId", (short)0); } set { ViewState["LinkClassId"] = value; } }
		public string PackageId { get { return (string)Get("PackageId", string.Empty); } set { ViewState["PackageId"] = value; } }
		public string OperationId { get { return (string)Get("OperationId", string.Empty); } set { ViewState["OperationId"] = value; } }
		public string IntegrationName { get { return (string)Get("IntegrationName", string.Empty); } set { ViewState["IntegrationName"] = value; } }
		public TreeData TreeData { get { return (TreeData)Get("TreeData", null); } set { ViewState["TreeData"] = value; } }
		public ObjectIdentifier LinkToRootObject { get { return (ObjectIdentifier)(ViewState["LinkToRootObject"] ?? (ViewState["LinkToRootObject"] = new ObjectIdentifier())); } }
		public ObjectIdentifier LinkToFolderObject { get { return (ObjectIdentifier)(ViewState["LinkToFolderObject"] ?? (ViewState["LinkToFolderObject"] = new ObjectIdentifier())); } }

		protected override void OnDataBinding(EventArgs e)
		{
			base.OnDataBinding(e);
			if (PerformSave) DoSave();
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			if (eventArgument == "Save") DoSave();
			else if (Cancel != null) Cancel(this, EventArgs.Empty);
		}

		private void DoSave()
		{
			if (!ConfirmOk)
			{
				if (RequestConfirmation != null) RequestConfirmation(this, new RequestConfirmationEventArgs(PackageId, OperationId));
				return;
			}
			ISmSession session = SessionUtility.SmSession;
			TreeData tree = TreeData ?? new TreeData();
			foreach (TreeData.Node node in tree.Nodes) SaveDocument(session, node);
			foreach (string[] link in tree.Links) Link(session, Identifier(tree.GetNode(link[0])), tree.GetNode(link[1]), 0);
			foreach (TreeData.Node node in tree.Nodes)
			{
				if (!node.Root) continue;
				Link(session, LinkToRootObject, node, LinkClassId);
				Link(session, LinkToFolderObject, node, 0);
			}
			TreeData = tree;
			if (SaveComplete != null) SaveComplete(this, new SaveCompleteEventArgs(Guid.NewGuid().ToString("N"), tree.ToString()));
		}

		private static ObjectIdentifier Identifier(TreeData.Node node)
		{
			return new ObjectIdentifier(node.ClassId, node.ObjectId, null, null);
		}

		private static void SaveDocument(ISmSession session, TreeData.Node node)
		{
			ISmClassMechanism behavior = session.MetaInfo.get_ClassMechanismByName(node.IntegrationBehavior);
			if (behavior == null || behavior.SupportedClasses.Count == 0)
				throw new ArgumentException("The document " + node.FileName + " has no class behaviour of the database (" + node.IntegrationBehavior + ").");
			ISmObject document = node.ObjectId > 0 ? session.ObjectStore.RetrieveObject((short)node.ClassId, node.ObjectId)
				: string.IsNullOrEmpty(node.FileId) ? null
				: ((ISmSessionUtil)session.GetService("SmUtil.SmSessionUtil")).GetObjectByFileIdentityAndComponent(node.FileId, node.ComponentName, behavior, null);
			bool isNew = document == null;
			if (isNew)
			{
				document = session.ObjectStore.NewObject(behavior.SupportedClasses[0].ClassId);
				if (string.IsNullOrEmpty(node.FileId)) node.FileId = Guid.NewGuid().ToString();
				document.set_Value("TDM_FILE_ID", node.FileId);
				document.set_Value("TDM_COMPONENT_NAME", node.ComponentName ?? string.Empty);
			}
			if (document.SmClass.AttributeExists("FILE_NAME")) document.set_Value("FILE_NAME", node.FileName);
			if (isNew) document.InsertEx(session.ObjectStore.DefaultBehavior);
			else document.UpdateEx(session.ObjectStore.DefaultBehavior);
			node.ClassId = document.ClassId;
			node.ObjectId = document.ObjectId;
		}

		/// <summary>Links the parent (when it names an object) to the document, once.</summary>
		private static void Link(ISmSession session, ObjectIdentifier parent, TreeData.Node child, short linkClassId)
		{
			if (parent.ClassId <= 0 || parent.ObjectId <= 0 || child == null) return;
			if (linkClassId <= 0)
			{
				ISmClasses linkClasses = session.MetaInfo.get_SmClass((short)parent.ClassId).GeneralLinks.GetLinkClasses(child.ClassId);
				if (linkClasses.Count == 0)
					throw new InvalidOperationException("No link class links class " + parent.ClassId + " to class " + child.ClassId + ".");
				linkClassId = linkClasses[0].ClassId;
			}
			if (session.ObjectStore.RetrieveOneLevelLink(linkClassId, (short)parent.ClassId, parent.ObjectId, (short)child.ClassId, child.ObjectId) != null) return;
			ISmObject link = session.ObjectStore.NewObject(linkClassId);
			link.set_Value("CLASS_ID1", parent.ClassId);
			link.set_Value("OBJECT_ID1", parent.ObjectId);
			link.set_Value("CLASS_ID2", child.ClassId);
			link.set_Value("OBJECT_ID2", child.ObjectId);
			link.InsertEx(session.ObjectStore.DefaultBehavior);
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Page.ClientScript.RegisterClientScriptBlock(typeof(Save), "saveFunctions", "function savedClicked() { " + Page.ClientScript.GetPostBackEventReference(this, "Save")
				+ "; }\nfunction cancelClicked() { " + Page.ClientScript.GetPostBackEventReference(this, "Cancel") + "; }\n", true);
		}

		protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Table; } }

		/// <summary>One row a document: file name, component, and its PLM object once saved.</summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (TreeData == null) return;
			foreach (TreeData.Node node in TreeData.Nodes)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				foreach (string text in new string[] { node.FileName, node.ComponentName, node.ObjectId > 0 ? node.ClassId + "/" + node.ObjectId : string.Empty })
				{
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.WriteEncodedText(text ?? string.Empty);
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}
		}
	}
}
