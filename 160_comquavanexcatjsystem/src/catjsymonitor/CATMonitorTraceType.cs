namespace com.quavanex.catjsystem.catjsymonitor
{
	/// <summary>Trace levels by purpose, for CATIMonitor.isTracing (added for 108's CATPPRNavServer).</summary>
	public sealed class CATMonitorTraceType
	{
		public const int CATMonitorErrorType = CATMDLTrace_CIT.ERROR;
		public const int CATMonitorConfigType = CATMDLTrace_CIT.INFO;
		public const int CATMonitorDebugType = CATMDLTrace_CIT.DEBUG;
	}
}
