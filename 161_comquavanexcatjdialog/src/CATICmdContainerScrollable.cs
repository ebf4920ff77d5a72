namespace com.quavanex.catjdialog
{
	/// <summary>A command container that shows one command at a time and steps through them (next / previous arrows).</summary>
	public interface CATICmdContainerScrollable
	{
		bool isScrollable();
		void _internalNextCommand(CATNotificationList iNotifications);
		void _internalPreviousCommand(CATNotificationList iNotifications);
	}
}
