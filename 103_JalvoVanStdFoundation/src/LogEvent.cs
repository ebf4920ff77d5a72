using System;
using System.Diagnostics;

namespace JalvoVan.Std.Foundation
{
	/// <summary>Writes the application's events to its trace listeners.</summary>
	public class LogEvent
	{
		/// <summary>The event with the stack trace of the place that writes it.</summary>
		public static void WriteEventWithStackTrace(LogEventEnum type, string message)
		{
			Trace.WriteLine(message + Environment.NewLine + Environment.StackTrace, type.ToString());
		}
	}
}
