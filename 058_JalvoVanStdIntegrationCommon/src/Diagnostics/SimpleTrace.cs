/*
 * Writes level-tagged trace lines through System.Diagnostics.Trace, but only while Enabled is
 * true. The static constructor sets Enabled once, from whether a marker file exists in the temp
 * folder, and callers may change it later. The formatting overload checks Enabled before it calls
 * String.Format, so disabled tracing costs no formatting. It then hands the text to the plain
 * overload, which checks again and prepends the tag.
 */
using System;
using System.IO;
using System.Diagnostics;
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Integration.Common.Diagnostics
{
	public static class SimpleTrace
	{
		private static readonly string SIMPLETRACEFILE = "IntegrationSimpleTrace.debug";
		private static bool bSimpleTraceEnabled = false;

		static SimpleTrace()
		{
			string tempDir = Path.GetTempPath();
			string fullPath = Path.Combine(tempDir, SIMPLETRACEFILE);

			// Read once per process; creating or deleting the file afterwards has no effect.
			Enabled = File.Exists(fullPath);
			// If at least one trace listener is registered, it adds the thread id to the
			// output of the first listener.
			if (Trace.Listeners.Count > 0)
				Trace.Listeners[0].TraceOutputOptions |= TraceOptions.ThreadId;
		}

		public static bool Enabled
		{
			get { return bSimpleTraceEnabled; }
			set { bSimpleTraceEnabled = value; }
		}

		public static void WriteLine(LogTypes logType, string message)
		{
			if (!Enabled)
				return;

			Trace.WriteLine(TraceType(logType) + "  " + message);
		}

		public static void WriteLine(LogTypes logType, string message, params object[] parameters)
		{
			if (!Enabled)
				return;

			WriteLine(logType, String.Format(message, parameters));
		}

        private static string TraceType(LogTypes logType)
        {
            switch (logType)
            {
                case LogTypes.logInformation: return "INFO ";
                case LogTypes.logDebug: return "DEBUG";
                case LogTypes.logError: return "ERROR";
                case LogTypes.logWarning: return "WARN ";
                // Unmapped levels give null, which concatenates as empty, so only the two spaces
                // come before the message.
                default : return null;

            }
        }
	}
}
