using com.ms.vjsharp.lang;
using Exception = java.lang.Exception;
using Throwable = java.lang.Throwable;
using StringBuffer = java.lang.StringBuffer;

namespace com.quavanex.catjwsinfra
{
    /// <summary> This exception is thrown when some parameters are wrong with the configuration
    /// files.
    /// Typically, this exception should be thrown when the CATIA V5 does not run on a
    /// known environment or server.
    /// </summary>
    public class ConfigurationException : Exception
	{
		/// <summary> Internal Cause of exception</summary>
        public Throwable _cause = null;
		
		/// <summary> Constructor</summary>
		public ConfigurationException():this("", null)
		{
		}
		
		/// <summary> Constructor
		/// 
		/// </summary>
		/// <param name="message">specify a message for the exception
		/// </param>
		public ConfigurationException(System.String message):this(message, null)
		{
		}
		
		/// <summary> Constructor
		/// Encapsulate another exception.
		/// 
		/// </summary>
		/// <param name="message">specify a message for the exception.
		/// </param>
		/// <param name="cause">specify an encapsulated exception.
		/// </param>
		public ConfigurationException(System.String message, Throwable cause):base(message)
		{
			_cause = cause;
		}
		
		/// <summary> Override default toString method (used by print methods)</summary>
		public override System.String ToString()
		{
			if (_cause != null)
			{
				// Appends the wrapped cause to the text, so that print methods show both.
				return base.ToString() + "\ncause:\n" + _cause;
			}
			return base.ToString();
		}
		
		/// <summary> Print stack trace of internal cause if any</summary>
		public override void  printStackTrace()
		{
			// The cause's trace is printed first, then this exception's trace.
			if (_cause != null)
				_cause.printStackTrace();
			base.printStackTrace();
		}
		
		/// <summary> Print stack trace of internal cause if any</summary>
		public override void  printStackTrace(java.io.PrintStream s)
		{
			if (_cause != null)
				_cause.printStackTrace(s);
			base.printStackTrace(s);
		}
		
		/// <summary> Print stack trace of internal cause if any</summary>
		public override void  printStackTrace(java.io.PrintWriter w)
		{
			if (_cause != null)
				_cause.printStackTrace(w);
			base.printStackTrace(w);
		}
	}
}
