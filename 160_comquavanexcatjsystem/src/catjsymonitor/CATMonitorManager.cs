using System;

namespace com.quavanex.catjsystem.catjsymonitor
{
	/// <summary>
	/// Keeps one monitor a name. Traces named in the comma list of the process variable
	/// CATJsyTraces start active; a trace line goes to the registered listeners, or to the console.
	/// </summary>
	public sealed class CATMonitorManager
	{
		private static java.util.Hashtable _monitors = new java.util.Hashtable();
		private static java.util.Vector _listeners = new java.util.Vector();

		public static CATIMonitor @get(string iName)
		{
			lock (_monitors)
			{
				CATIMonitor m = (CATIMonitor)_monitors.get(iName);
				if (m == null)
				{
					m = new CATTrace(iName);
					string active = Environment.GetEnvironmentVariable("CATJsyTraces");
					if (active != null && Array.IndexOf(active.Split(','), iName) >= 0)
						m.activate(true);
					_monitors.put(iName, m);
				}
				return m;
			}
		}

		public static CATIMonitor getMonitor(java.lang.Class iClass)
		{
			return @get(iClass.getName());
		}

		public static void activateTrace(string iName, bool iOn)
		{
			@get(iName).activate(iOn);
		}

		public static void addListener(CATIMonitorListener iListener)
		{
			_listeners.addElement(iListener);
		}

		public static void removeListener(CATIMonitorListener iListener)
		{
			_listeners.removeElement(iListener);
		}

		internal static void write(string iLine)
		{
			if (_listeners.size() == 0)
				java.lang.System.@out.println(iLine);
			for (int i = 0; i < _listeners.size(); i++)
				((CATIMonitorListener)_listeners.elementAt(i)).writeToClient(iLine);
		}
	}
}
