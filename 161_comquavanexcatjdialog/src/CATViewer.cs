using Vector = java.util.Vector;

namespace com.quavanex.catjdialog
{
	/// <summary>A viewer opened in the page (by its id).</summary>
	public class CATViewerDescriptor
	{
		private string _viewerID;

		public CATViewerDescriptor(string iViewerID) { _viewerID = iViewerID; }

		public virtual string getViewerID() { return _viewerID; }
	}

	/// <summary>What a viewer does when its page opens: create a 3D (type 0) or 2D (1) viewer or activate one (2), load documents, run scripts.</summary>
	public class CATViewerAction
	{
		public const int NEW_3D = 0;
		public const int NEW_2D = 1;
		public const int ACTIVATE = 2;

		private int _type;
		private string _viewerID;
		private string[] _documents, _scripts;

		public CATViewerAction(int iType, string iViewerID, string[] iDocuments, string[] iScripts)
		{
			_type = iType; _viewerID = iViewerID; _documents = iDocuments == null ? new string[0] : iDocuments; _scripts = iScripts;
		}

		public virtual int getType() { return _type; }
		public virtual string getViewerID() { return _viewerID; }
		public virtual string[] getDocuments() { return _documents; }
		public virtual string[] getScripts() { return _scripts; }
	}

	/// <summary>
	/// A 3D/2D viewer area (type 1 3D, 2 2D, 0 either): its pending action (view mode), else the viewers it
	/// already opened (edit mode).
	/// </summary>
	public class CATViewer : CATDialog
	{
		private int _viewerType;
		private CATViewerAction _action;
		private Vector _descriptors3D = new Vector(), _descriptors2D = new Vector();
		private string _uuid = System.Guid.NewGuid().ToString();

		public CATViewer(CATDialog iParent, string iName) : base(iParent, iName) { }

		/// <summary>The id the page's viewers know this area by.</summary>
		public virtual string getUUID() { return _uuid; }
		public virtual int getViewerType() { return _viewerType; }
		public virtual void setViewerType(int iType) { _viewerType = iType; }
		public virtual CATViewerAction getAction() { return _action; }
		public virtual void setAction(CATViewerAction iAction) { _action = iAction; refresh(CATPrivate._refreshUrl); }

		public virtual void addDescriptor(CATViewerDescriptor iDescriptor, bool i3D)
		{
			(i3D ? _descriptors3D : _descriptors2D).addElement(iDescriptor);
		}

		public virtual bool isReadyFor3D() { return _descriptors3D.size() > 0; }
		public virtual bool isReadyFor2D() { return _descriptors2D.size() > 0; }
		public virtual CATViewerDescriptor[] getDescriptors3D() { return toArray(_descriptors3D); }
		public virtual CATViewerDescriptor[] getDescriptors2D() { return toArray(_descriptors2D); }

		private static CATViewerDescriptor[] toArray(Vector iV)
		{
			if (iV.size() == 0)
				return null;
			CATViewerDescriptor[] a = new CATViewerDescriptor[iV.size()];
			iV.copyInto(a);
			return a;
		}
	}

	public class CAT3DViewer : CATViewer
	{
		public CAT3DViewer(CATDialog iParent, string iName) : base(iParent, iName) { setViewerType(1); }
	}

	public class CAT2DViewer : CATViewer
	{
		public CAT2DViewer(CATDialog iParent, string iName) : base(iParent, iName) { setViewerType(2); }
	}
}
