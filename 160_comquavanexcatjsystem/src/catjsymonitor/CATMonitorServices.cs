namespace com.quavanex.catjsystem.catjsymonitor
{
	// Added for 109: the other names its classes get their traces by; each gives the named monitor of CATMonitorManager.
	public sealed class CATMonitorServices
	{
		public static CATIMonitor createMonitor(string iName)
		{
			return CATMonitorManager.@get(iName);
		}
	}

	public sealed class CATMonitoringManager
	{
		public static CATIMonitor createClassMonitoringTrack(string iName)
		{
			return CATMonitorManager.@get(iName);
		}
	}

	public sealed class CATDebugEnvironment
	{
		private static CATDebugEnvironment _instance = new CATDebugEnvironment();

		public static CATDebugEnvironment getDebugEnvironment()
		{
			return _instance;
		}

		public CATIMonitor getMonitor(string iName)
		{
			return CATMonitorManager.@get(iName);
		}
	}
}
