namespace com.quavanex.PPRNBbase.notification
{
	
	/// <summary> Notification class to request opened documents in the 3D Viewer
	/// </summary>
	public  class PPR3DVRequestDocsNotification:com.quavanex.catjdialog.CATHookupNotification
	{
		// Default constructor
		public PPR3DVRequestDocsNotification():base(null)
		{
		}
	}
}
