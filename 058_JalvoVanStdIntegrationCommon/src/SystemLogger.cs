/*
 * Each wrapper asks MainLogger whether its level is enabled for this assembly's context and
 * returns at once if not, so no stack trace is built for suppressed output. Otherwise it captures
 * a StackTrace that skips the wrapper's own frame and passes the context, the trace and its
 * arguments to the matching MainLogger method. Separator lines and TraceDebug are gated by the
 * debug level, exceptions by the error level, and the Trace methods by the level in their name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JalvoVan.Std.Integration.Common.Diagnostics;
using JalvoVan.Std.Foundation.Logger;
using System.Diagnostics;

namespace JalvoVan.Std.Integration.Common
{
    /// <summary>	
    /// This class used to centraliz the diagnostic trace acorss the related assembly.
    /// It can be consider as wrapper for the main logger
    /// </summary>
    internal sealed class SystemLogger
    {
        /// <summary>
        /// Every wrapper passes this one context, so all output from the class falls under a single
        /// name.
        /// </summary>
        private static readonly Context context = new Context("JalvoVan.Std.Integration.Common");

        #region Properties
        /// <summary>
        /// Uses MainLogger's own debug check; the wrappers instead call IsLoggingEnabled with an
        /// explicit LogTypes level.
        /// </summary>
        public static bool IsDebugEnabled
        {
            get
            {
                return MainLogger.IsDebugEnabled(context);
            }
        }
        #endregion

        #region Wrapper methods

        /// <summary>
        /// Tied to the debug level, so separator lines vanish whenever debug output is off.
        /// </summary>
        public static void WriteSeparatorLine()
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logDebug))
            {
                return;
            }

            // A skip count of 1 drops this wrapper's frame, and false leaves out file and line
            // details, so the trace begins at the caller.
            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteSeparatorLine(context, stackTrace);
        }

        /// <summary>
        /// Message and parameters go to MainLogger unformatted, leaving any formatting to it.
        /// </summary>
        public static void WriteInformation(string message, params object[] parameters)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logInformation))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteInformation(context, stackTrace, message, parameters);
        }

        public static void WriteInformation(string message)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logInformation))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteInformation(context, stackTrace, message);
        }

        /// <summary>
        /// A call with only a message binds to the one-argument overload below, because C# prefers
        /// a candidate that needs no params expansion.
        /// </summary>
        public static void WriteDebug(string message, params object[] parameters)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logDebug))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteDebug(context, stackTrace, message, parameters);
        }

        /// <summary>
        /// DocumentTree.ValidateNode reaches this overload with text it has already built with
        /// string.Format.
        /// </summary>
        public static void WriteDebug(string message)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logDebug))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteDebug(context, stackTrace, message);
        }

        /// <summary>
        /// The check comes before the capture; moving the StackTrace above the check would pay for
        /// it even when warnings are off.
        /// </summary>
        public static void WriteWarning(string message, params object[] parameters)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logWarning))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteWarning(context, stackTrace, message, parameters);
        }

        public static void WriteWarning(string message)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logWarning))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteWarning(context, stackTrace, message);
        }

        /// <summary>
        /// Error writes and both exception wrappers share the logError check.
        /// </summary>
        public static void WriteError(string message, params object[] parameters)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logError))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteError(context, stackTrace, message, parameters);
        }

        public static void WriteError(string message)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logError))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteError(context, stackTrace, message);
        }

        /// <summary>
        /// Exceptions are gated by the error level, so switching errors off also hides exceptions.
        /// </summary>
        public static void WriteException(Exception e)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logError))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteException(context, stackTrace, e);
        }

        /// <summary>
        /// The message is passed next to the exception, not merged into it.
        /// </summary>
        public static void WriteException(Exception e, string message)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logError))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.WriteException(context, stackTrace, e, message);
        }

        /// <summary>
        /// Each TraceDebug overload uses the debug check and forwards an optional LogSign and
        /// message unchanged.
        /// </summary>
        public static void TraceDebug()
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logDebug))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.TraceDebug(context, stackTrace);
        }

        public static void TraceDebug(LogSign sign)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logDebug))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.TraceDebug(context, stackTrace, sign);
        }

        public static void TraceDebug(String message)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logDebug))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.TraceDebug(context, stackTrace, message);
        }

        public static void TraceDebug(LogSign sign, String message)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logDebug))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.TraceDebug(context, stackTrace, sign, message);
        }

        /// <summary>
        /// TraceInfo, TraceWarning and TraceError mirror the Write wrappers but call MainLogger's
        /// Trace methods, each checking its own level.
        /// </summary>
        public static void TraceInfo(String message)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logInformation))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.TraceInfo(context, stackTrace, message);
        }

        public static void TraceWarning(String message)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logWarning))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.TraceWarning(context, stackTrace, message);
        }

        public static void TraceError(String message)
        {
            if (!MainLogger.IsLoggingEnabled(context, LogTypes.logError))
            {
                return;
            }

            StackTrace stackTrace = new StackTrace(1, false);

            MainLogger.TraceError(context, stackTrace, message);
        }
        #endregion
    }
}
