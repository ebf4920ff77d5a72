/*
 * Declares the named-trace contract, the listener that receives trace lines, and a singleton
 * factory whose lookups both return CATMonitorManager's one shared monitor for each name, plus the
 * numeric trace levels.
 */
namespace com.quavanex.catjsystem.catjsymonitor
{
	/// <summary>A named trace: level 0 = errors, 1 = normal, 2 = debug.</summary>
	public interface CATIMonitor
	{
		string getName();
		bool isActivated();
		/// <summary>
		/// iLevel is one of the CATMDLTrace_CIT values.
		/// </summary>
		bool isTracing(int iLevel);
		void activate(bool iOn);
		void traceText(string iText);
		void println(string iText);
		void traceEntry(string iMethod, object[] iArgs);
		void traceExit(string iMethod, object iResult);
		void traceException(string iText, System.Exception iThrow);
		void printStackTrace(System.Exception iThrow);
	}

	public interface CATIMonitorListener
	{
		void writeToClient(string message);
	}

	/// <summary>Gives the monitors by name (the names a component registers are those of its traces).</summary>
	public sealed class CATMonitorFactory
	{
		private static CATMonitorFactory _instance = new CATMonitorFactory();

		public static CATMonitorFactory getInstance()
		{
			return _instance;
		}

		public CATIMonitor getMonitor(string iName)
		{
			return CATMonitorManager.@get(iName);
		}

		/// <summary>
		/// Same lookup as getMonitor, so registering a name twice returns the same monitor,
		/// including its activation state.
		/// </summary>
		public CATIMonitor register(string iName)
		{
			return CATMonitorManager.@get(iName);
		}
	}

	public sealed class CATMDLTrace_CIT
	{
		public const int ERROR = 0;
		public const int INFO = 1;
		public const int DEBUG = 2;
	}
}
