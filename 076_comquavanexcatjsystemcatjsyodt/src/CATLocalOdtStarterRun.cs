using System;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjsystem.catjsyodt
{
	/// <summary>
	/// The local run: each argument names a test class (an argument @file names a test list, one
	/// class a line, '#' for comments). A test is made and its public run(CATIOdtSupport) called in a
	/// session of the environment CATEnvName (default "Default") completed by the ODT env file; a test
	/// that throws has failed. Traces go to the console.
	/// </summary>
	public sealed partial class CATLocalOdtStarter
	{
		internal static int _failed;

		/// <summary>How many tests of the last run (local, or remote as the server counted them) failed.</summary>
		public static int getFailedCount()
		{
			return _failed;
		}

		private CATLocalOdtStarter(string[] args, java.util.Properties iEnvironment)
		{
			_envName = iEnvironment.getProperty("CATEnvName", "Default");
			CATEnvironment env = CATEnvironment.load(_envName);
			for (java.util.Enumeration e = iEnvironment.keys(); e.hasMoreElements(); )
			{
				string key = (string)e.nextElement();
				env.setValue(key, iEnvironment.getProperty(key));
			}
			MonitorListener listener = new MonitorListener(this);
			CATMonitorManager.addListener(listener);
			CATSession session = new CATSession("ODT", env);
			CATSession.setCurrentSession(session);
			CATLocalOdtSupport support = new CATLocalOdtSupport(session, iEnvironment);
			java.util.Vector tests = new java.util.Vector();
			foreach (string arg in args)
				if (arg.StartsWith("@"))
				{
					foreach (string line in System.IO.File.ReadAllLines(arg.Substring(1)))
						if (line.Trim().Length > 0 && !line.Trim().StartsWith("#"))
							tests.addElement(line.Trim());
				}
				else
					tests.addElement(arg);
			_failed = CATRemoteOdtServlet.runTests(support, tests);
			CATMonitorManager.removeListener(listener);
			session.close();
			CATSession.setCurrentSession(null);
		}
	}

	/// <summary>The program entry: leading -Dname=value arguments become Java system properties.</summary>
	public static class CATOdtMain
	{
		public static int Main(string[] args)
		{
			int i = 0;
			for (; i < args.Length && args[i].StartsWith("-D") && args[i].IndexOf('=') > 2; i++)
				java.lang.System.setProperty(args[i].Substring(2, args[i].IndexOf('=') - 2), args[i].Substring(args[i].IndexOf('=') + 1));
			string[] rest = new string[args.Length - i];
			Array.Copy(args, i, rest, 0, rest.Length);
			CATOdtStarter.main(rest);
			return CATLocalOdtStarter.getFailedCount();
		}
	}
}
