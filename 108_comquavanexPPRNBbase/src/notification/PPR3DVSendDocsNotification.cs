namespace com.quavanex.PPRNBbase.notification
{
	using com.ms.vjsharp.cor;
	
	/// <summary> Notification class to send the list of opened documents in the 3D Viewer
	/// </summary>
	public class PPR3DVSendDocsNotification:com.quavanex.catjdialog.CATHookupNotification
	{
		private System.String[] _docsIn3DViewer;
		
		// Default constructor
		public PPR3DVSendDocsNotification():base(null)
		{			
			_docsIn3DViewer = null;
		}
		
		public virtual void  setDocumentsID(System.String[] docs)
		{
			// The caller's array is kept by reference, and null is allowed.
			_docsIn3DViewer = docs;
		}
		
		public virtual System.String[] getDocumentsID()
		{
			return _docsIn3DViewer;
		}
	}
}
