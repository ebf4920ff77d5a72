/*
 * Wraps one named monitor from CATMonitorManager. Every output method ends in traceText, which
 * prefixes "[name] " and passes the line to CATMonitorManager.write without looking at the active
 * flag.
 */
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjsystem
{
	/// <summary>The monitor of one trace name; lines are written only while it is active.</summary>
	public class CATTrace : CATIMonitor
	{
		private string _name;
		private bool _active;

		public CATTrace(string iName)
		{
			_name = iName;
		}

		public CATTrace() : this("CATTrace")
		{
		}

		public static CATTrace getTrace(string iName)
		{
			// The cast throws InvalidCastException if the monitor registered under this name is
			// not a CATTrace.
			return (CATTrace)CATMonitorManager.@get(iName);
		}

		public static CATTrace getTracer(string iName)
		{
			return getTrace(iName);
		}

		public static CATTrace getInstance(string iName)
		{
			return getTrace(iName);
		}

		public virtual string getName()
		{
			return _name;
		}

		public virtual bool isActivated()
		{
			return _active;
		}

		/// <summary>Errors (level 0) are always traced; other levels only while active.</summary>
		public virtual bool isTracing(int iLevel)
		{
			return _active || iLevel <= CATMDLTrace_CIT.ERROR;
		}

		public virtual void activate(bool iOn)
		{
			_active = iOn;
		}

		public virtual void traceText(string iText)
		{
			CATMonitorManager.write("[" + _name + "] " + iText);
		}

		public virtual void println(string iText)
		{
			traceText(iText);
		}

		public virtual void traceEntry(string iMethod, object[] iArgs)
		{
			// A null argument array gives "> m()". Each argument is concatenated to a string, so a
			// null argument shows as empty; for example ("f", {1, null}) gives "> f(1, )".
			traceText("> " + iMethod + "(" + (iArgs == null ? "" : string.Join(", ", System.Array.ConvertAll(iArgs, a => "" + a))) + ")");
		}

		public virtual void traceExit(string iMethod, object iResult)
		{
			traceText("< " + iMethod + " = " + iResult);
		}

		public virtual void traceException(string iText, System.Exception iThrow)
		{
			traceText(iText + ": " + iThrow.Message);
			printStackTrace(iThrow);
		}

		public virtual void printStackTrace(System.Exception iThrow)
		{
			// Java throwables are written as their full stack text through CATTools.getStack, and
			// other exceptions as their ToString().
			CATMonitorManager.write(iThrow is java.lang.Throwable ? CATTools.getStack((java.lang.Throwable)iThrow) : iThrow.ToString());
		}
	}
}
