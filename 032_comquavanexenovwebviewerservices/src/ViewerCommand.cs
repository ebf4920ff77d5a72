using com.quavanex.catjdialog;

namespace com.quavanex.enovwebviewerservices
{
	/// <summary>
	/// A page showing a 3D viewer (command Viewer): the document the command is started on
	/// (html.catservlet/Viewer/&lt;document&gt;) is loaded into a new 3D viewer by the enoviaWebViewer page.
	/// </summary>
	public class ViewerCommand : CATFrame
	{
		public CAT3DViewer viewer;

		public ViewerCommand(CATDialog iParent, string iName) : base(iParent, iName)
		{
			viewer = new CAT3DViewer(this, "viewer");
			addCallback(getDocumentChangedNotification(), this, "onDocumentChanged", null);
		}

		public virtual void onDocumentChanged(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			string document = CATDocumentManager.getDocument(this);
			if (document != null && document.Length > 0)
				viewer.setAction(new CATViewerAction(CATViewerAction.NEW_3D, null, new string[] { document }, null));
		}
	}
}
