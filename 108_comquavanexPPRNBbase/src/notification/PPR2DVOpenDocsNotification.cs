/*
 * Hookup notification named PPR2DVOpenDocsNotification that carries an array of portal document
 * identifiers for the 2D viewer to open.
 */
namespace com.quavanex.PPRNBbase.notification
{
	using com.quavanex.catjsystem;
	using com.ms.vjsharp.cor;
	
	/// <summary> Notification class to open documents in the 2D Viewer</summary>
	public  class PPR2DVOpenDocsNotification:com.quavanex.catjdialog.CATHookupNotification
	{
		public com.quavanex.PPRNBbase.uid.PortalUID[] _docsIn3DViewer;
		// Default constructor
		public PPR2DVOpenDocsNotification():base("PPR2DVOpenDocsNotification")
		{
			
			_docsIn3DViewer = null;
		}
		
		public PPR2DVOpenDocsNotification(com.quavanex.PPRNBbase.uid.PortalUID[] iDocs):base("PPR2DVOpenDocsNotification")
		{
			
			_docsIn3DViewer = null;
			_docsIn3DViewer = iDocs;
		}

		/// <summary>
		/// Keeps the caller's array reference; getDocumentsID hands back that same array, so
		/// changes made through either side are seen by the other.
		/// </summary>
		public virtual void  setDocumentsID(com.quavanex.PPRNBbase.uid.PortalUID[] iDocs)
		{
			_docsIn3DViewer = iDocs;
		}

		public virtual com.quavanex.PPRNBbase.uid.PortalUID[] getDocumentsID()
		{
			return _docsIn3DViewer;
		}
	}
}
