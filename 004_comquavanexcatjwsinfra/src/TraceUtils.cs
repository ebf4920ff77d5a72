namespace com.quavanex.catjwsinfra
{

	using com.quavanex.catjsystem;

	/// <summary>
	/// Utility class providing some trace utility methods.
	/// </summary>
	public sealed partial class TraceUtils
	{
		private TraceUtils()
		{
		}

		/// <summary>
		/// Write the specified error message and eventually information about the method from
		/// which this method is called in the specified trace.
		/// </summary>
		/// <param name="trace"> The trace in which the error message is written. </param>
		/// <param name="message"> The error message. </param>
        public static void traceError(CATTrace trace, System.String message)
		{
			// The method name is put right in front of the message with no separator, so a message
			// should begin with its own separator if one is wanted.
			trace.println("ERROR " + getCurrentMethodName() + message);
		}

		/// <summary>
		/// Write the specified exception and eventually information about the method from
		/// which this exception has been thrown in the specified trace.
		/// </summary>
		/// <param name="trace"> The trace in which the error message is written. </param>
		/// <param name="t"> The exception. </param>
        public static void traceException(CATTrace trace, System.Exception t)
		{
			// The text passes through traceError, so the line starts with "ERROR" followed by
			// "EXCEPTION" and carries the method name twice.
			traceError(trace, "EXCEPTION " + getCurrentMethodName() + "The following exception has been caught:");
			trace.printStackTrace(t);
		}

		/// <summary>
		/// Write the specified message and eventually information about the method from
		/// which this method is called in the specified trace.
		/// </summary>
		/// <param name="trace"> The trace in which the message is written. </param>
		/// <param name="message"> The message. </param>
        public static void traceInfo(CATTrace trace, System.String message)
		{
			trace.println("INFO " + getCurrentMethodName() + message);
		}

		/// <summary>
		/// Write the specified message and eventually information about the method from
		/// which this method is called in the specified trace.
		/// </summary>
		/// <param name="trace"> The trace in which the message is written. </param>
		/// <param name="message"> The message. </param>
        public static void traceWarning(CATTrace trace, System.String message)
		{
			trace.println("WARNING " + getCurrentMethodName() + message);
		}
	}

}
