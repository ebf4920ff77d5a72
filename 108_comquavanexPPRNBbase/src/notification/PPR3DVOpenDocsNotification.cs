/*
 * Hookup notification named PPR3DVOpenDocsNotification that carries portal document identifiers
 * for the 3D viewer together with a command string. The default constructor leaves both fields
 * null. Documents can be set later through setDocumentsID, but the command can only be given
 * through the two-argument constructor.
 */
namespace com.quavanex.PPRNBbase.notification
{
	using com.quavanex.catjsystem;
	using com.ms.vjsharp.cor;
	
	/// <summary> Notification class to open documents in the 3D Viewer</summary>
	public  class PPR3DVOpenDocsNotification:com.quavanex.catjdialog.CATHookupNotification
	{
		public com.quavanex.PPRNBbase.uid.PortalUID[] _docsIn3DViewer;
		public System.String _cmd;
		// Default constructor
		public PPR3DVOpenDocsNotification():base("PPR3DVOpenDocsNotification")
		{
			
			_docsIn3DViewer = null;
			_cmd = null;
		}
		
		public PPR3DVOpenDocsNotification(com.quavanex.PPRNBbase.uid.PortalUID[] iDocs, System.String iCommand):base("PPR3DVOpenDocsNotification")
		{
			
			_docsIn3DViewer = null;
			_cmd = null;
			_docsIn3DViewer = iDocs;
			_cmd = iCommand;
		}

		public virtual void  setDocumentsID(com.quavanex.PPRNBbase.uid.PortalUID[] iDocs)
		{
			_docsIn3DViewer = iDocs;
		}

		public virtual com.quavanex.PPRNBbase.uid.PortalUID[] getDocumentsID()
		{
			return _docsIn3DViewer;
		}
		
		public virtual System.String getCommandID()
		{
			return _cmd;
		}
		
		/// <summary>
		/// Command values a caller can pass as iCommand; getCommandID returns whichever string was
		/// given.
		/// </summary>
		public static System.String OPEN_DOC = "OPEN_DOC";
		public static System.String ADD_DOC = "ADD_DOC";
	}
}
