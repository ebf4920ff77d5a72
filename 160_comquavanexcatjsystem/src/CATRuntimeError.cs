namespace com.quavanex.catjsystem
{
	/// <summary>An error of the framework at run time (bad parameter, internal error, timeout).</summary>
	public partial class CATRuntimeError : java.lang.RuntimeException
	{
		public CATRuntimeError(string iMessage) : base(iMessage)
		{
		}
	}

	/// <summary>Gives the monitor (trace) of a name.</summary>
	public sealed class CATJSyMonitorLauncher
	{
		public static catjsymonitor.CATIMonitor retrieveMonitor(string iName)
		{
			return catjsymonitor.CATMonitorManager.@get(iName);
		}
	}
}
