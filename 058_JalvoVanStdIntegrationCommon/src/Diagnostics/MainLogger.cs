/*
 * Routes each log call to the Foundation logger and to SimpleTrace together, at debug, info,
 * warning or error level. Every call takes a context and a StackTrace built by the caller: the
 * trace's frame count becomes a two-digit depth prefix, and its first frame names the method in
 * exception and trace entries. The static constructor initialises the Foundation logger before any
 * member runs.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace JalvoVan.Std.Integration.Common.Diagnostics
{
	/// <summary>
	/// This class uses the Logger from JalvoVan's Foundation Services.
	/// </summary>
	public abstract class MainLogger
	{
		/// <summary>
		/// Runs once, before the first use of any MainLogger member, so no method here calls Init
		/// again.
		/// </summary>
		static MainLogger()
		{
			Foundation.Logger.Logger.Init();

		}

		#region Logging ON/OFF Enquiry Methods
		
		static public bool IsDebugEnabled(Foundation.Logger.Context context) 
		{
			return IsLoggingEnabled( context, Foundation.Logger.LogTypes.DEBUG );
		}

		/// <summary>
		/// True when SimpleTrace is switched on or the Foundation logger has this level enabled for
		/// the context; the write methods below do not call it themselves.
		/// </summary>
		static public bool IsLoggingEnabled(Foundation.Logger.Context context, Foundation.Logger.LogTypes logType) 
		{
            return SimpleTrace.Enabled || Foundation.Logger.Logger.IsLoggingEnabled(logType, context);
		}

		#endregion

		#region Debug Logging Methods

		/// <summary>
		/// Eighty '=' characters, written at debug level by WriteSeparatorLine.
		/// </summary>
		static private readonly string separatorLine = new string ( '=', 80 );
		static public void WriteSeparatorLine(Foundation.Logger.Context context, StackTrace stack) 
		{
			WriteImpl( context, stack, Foundation.Logger.LogTypes.DEBUG, separatorLine, null ) ;
		}
		
		static public void WriteInformation(Foundation.Logger.Context context, StackTrace stack, String message, params object[] parameters ) 
		{
			WriteImpl( context, stack, Foundation.Logger.LogTypes.INFO, message, parameters ) ;
		}
		
		static public void WriteInformation(Foundation.Logger.Context context, StackTrace stack, String message) 
		{
			WriteImpl( context, stack, Foundation.Logger.LogTypes.INFO, message, null ) ;
		}

		static public void WriteDebug(Foundation.Logger.Context context, StackTrace stack, String message, params object[] parameters ) 
		{
			WriteImpl( context, stack, Foundation.Logger.LogTypes.DEBUG, message, parameters ) ;
		}
		
		static public void WriteDebug(Foundation.Logger.Context context, StackTrace stack, String message) 
		{
			WriteImpl( context, stack, Foundation.Logger.LogTypes.DEBUG, message, null ) ;
		}
		
		static public void WriteWarning(Foundation.Logger.Context context, StackTrace stack, String message, params object[] parameters ) 
		{
			WriteImpl( context, stack, Foundation.Logger.LogTypes.WARNING, message, parameters ) ;
		}
		
		static public void WriteWarning(Foundation.Logger.Context context, StackTrace stack, String message) 
		{
			WriteImpl( context, stack, Foundation.Logger.LogTypes.WARNING, message, null ) ;
		}

		static public void WriteError(Foundation.Logger.Context context, StackTrace stack, String message, params object[] parameters ) 
		{
			WriteImpl( context, stack, Foundation.Logger.LogTypes.ERROR, message, parameters ) ;
		}
		
		static public void WriteError(Foundation.Logger.Context context, StackTrace stack, String message ) 
		{
			WriteImpl( context, stack, Foundation.Logger.LogTypes.ERROR, message, null ) ;
		}
		
		/// <summary>
		/// A stack of 7 frames gives the prefix "&lt;07&gt; " and 123 frames give "&lt;123&gt; ".
		/// The overloads without parameters pass null and take the second branch, while calling a
		/// params overload with no extra arguments passes an empty array and takes the first.
		/// </summary>
		static private void WriteImpl(Foundation.Logger.Context context, StackTrace stack, Foundation.Logger.LogTypes logType, String message, params object[] parameters) 
		{
			try 
			{
				string stackIndentation = string.Format("<{0:00}> ", stack.FrameCount);
				message = stackIndentation + message;
				if ( parameters != null )
				{
                    JalvoVan.Std.Foundation.Logger.Logger.Log(logType, message, context, parameters);
                    SimpleTrace.WriteLine(logType, message, parameters);
				}
				else
				{
                    JalvoVan.Std.Foundation.Logger.Logger.Log(logType, message, context);
                    SimpleTrace.WriteLine(logType, message);
				}
			}
			catch 
			{
				// never let it fail the COMOS
			}
		}

		#endregion

		#region Exception Logging Methods

		static public void WriteException(Foundation.Logger.Context context, StackTrace stack, Exception e) 
		{
			WriteExceptionImpl( context, stack, e, null ) ;
		}
		
		static public void WriteException(Foundation.Logger.Context context, StackTrace stack, Exception e, String message ) 
		{
			WriteExceptionImpl( context, stack, e, message ) ;
		}
		
		/// <summary>
		/// Builds one error entry from the exception's type, message and throw site, the method
		/// named by frame 0 of the given stack, an optional custom message and the exception's own
		/// stack trace.
		/// </summary>
		static private void WriteExceptionImpl(Foundation.Logger.Context context, StackTrace stack, Exception e, String message)
		{
			if ( e == null )
				//silently ignore
				return ;

			try 
			{
				string customMessage = (message == null ? string.Empty : "\nCustom message: " + message);
				string caughtMethodName = string.Empty;
				string stackIndentation = string.Format("<{0:00}> ", stack.FrameCount);
				
				StackFrame frame = stack.GetFrame( 0 );
				if ( frame != null )
				{
					// Uses full type names here, while TraceImpl uses short ones.
					string declaringType = frame.GetMethod().DeclaringType.FullName;
					caughtMethodName = declaringType + "." + frame.GetMethod().Name;
				}

				// An exception object that was never thrown has a null TargetSite; the resulting
				// NullReferenceException is caught below and nothing is logged.
				string exceptionName = e.TargetSite.DeclaringType.FullName; ;
				string methodName = exceptionName + "." + e.TargetSite.Name;
				message = stackIndentation + e.GetType().Name + ": " + e.Message + 
					"\nOccured in method: " + methodName + "\nCaught in method:  " + caughtMethodName +
					customMessage + "\nStack Trace:\n" + e.StackTrace ;

				Foundation.Logger.Logger.Log(Foundation.Logger.LogTypes.ERROR, message, context ) ;
                SimpleTrace.WriteLine(Foundation.Logger.LogTypes.ERROR, message);
			}
			catch
			{
				//never let it fail the COMOS
			}
		}

		#endregion

		#region Trace Log Methods

		/// <summary>
		/// Each TraceDebug overload fills in LogSign.None or a null message for what it omits, and
		/// every trace method goes through TraceImpl.
		/// </summary>
		static public void TraceDebug(Foundation.Logger.Context context, StackTrace stack) 
		{
			TraceImpl( context, stack, Foundation.Logger.LogTypes.DEBUG, LogSign.None, null ) ;
		}
		
		static public void TraceDebug(Foundation.Logger.Context context, StackTrace stack, LogSign sign ) 
		{
			TraceImpl( context, stack, Foundation.Logger.LogTypes.DEBUG, sign, null ) ;
		}
		
		static public void TraceDebug(Foundation.Logger.Context context, StackTrace stack, String message ) 
		{
			TraceImpl( context, stack, Foundation.Logger.LogTypes.DEBUG, LogSign.None, message ) ;
		}
		
		static public void TraceDebug(Foundation.Logger.Context context, StackTrace stack, LogSign sign, String message ) 
		{
			TraceImpl( context, stack, Foundation.Logger.LogTypes.DEBUG, sign, message ) ;
		}
		
		static public void TraceInfo(Foundation.Logger.Context context, StackTrace stack, String message ) 
		{
			TraceImpl( context, stack, Foundation.Logger.LogTypes.INFO, LogSign.None, message ) ;
		}
		
		static public void TraceWarning(Foundation.Logger.Context context, StackTrace stack, String message ) 
		{
			TraceImpl( context, stack, Foundation.Logger.LogTypes.WARNING, LogSign.None, message ) ;
		}
		
		static public void TraceError(Foundation.Logger.Context context, StackTrace stack, String message ) 
		{
			TraceImpl( context, stack, Foundation.Logger.LogTypes.ERROR, LogSign.None, message ) ;
		}
		
		/// <summary>
		/// With sign Start, frame 0 in OrderService.Load, 5 frames and message "begin", the entry
		/// reads "&lt;05&gt; ++ OrderService.Load: begin".
		/// </summary>
		static private void TraceImpl(Foundation.Logger.Context context, StackTrace stack, Foundation.Logger.LogTypes logType,
			LogSign sign, String message ) 
		{
			try
			{
				string methodName ;
				string customMessage = ( message == null ? string.Empty : ": " + message ) ;
				
				StackFrame frame = stack.GetFrame( 0 ) ;
				if ( frame != null )
				{
					string declaringType = frame.GetMethod().DeclaringType.Name ;
					methodName = declaringType + "." + frame.GetMethod().Name ;
				}
				else
				{
					// Without a first frame, the method name is replaced by the full current stack
					// from Environment.StackTrace.
					methodName = "FULL STACK:\n" + System.Environment.StackTrace + "\n" ;
				}
				
				string stackIndentation = string.Format("<{0:00}> ", stack.FrameCount);
				string logMessage = stackIndentation + sign.StrValue + methodName + customMessage ;

				Foundation.Logger.Logger.Log( logType, logMessage, context ) ;
                SimpleTrace.WriteLine(logType, logMessage);
			}
			catch
			{
				// never let it fail the COMOS
			}
		}
		#endregion
	}

	/// <summary>
	/// Fixed prefixes for trace entries; the constructor is private, so Start, Finish and None are
	/// the only instances and can be compared by reference.
	/// </summary>
	public class LogSign
	{
		private string strValue ;

		private LogSign( string strValue )
		{
			this.strValue = strValue ;
		}

		public string StrValue
		{
			get	{ return strValue ;	}
		}

		static private LogSign lsStart = new LogSign( "++ " ) ;
		static public LogSign Start
		{
			get	{ return lsStart ;	}
		}

		static private LogSign lsFinish = new LogSign( "-- " ) ;
		static public LogSign Finish
		{
			get	{ return lsFinish ;	}
		}

		static private LogSign lsNone = new LogSign( string.Empty ) ;
		static public LogSign None
		{
			get	{ return lsNone ;	}
		}
	}
}
