/*
 * Logging and message text for the VC layer. CommonFactory.Instance returns a new LoggerUtilities
 * bound to a context on each GetLogger call, and a new NlsUtilities on each CreateNlsUtilities
 * call. In the ClassLevel context, each error is prefixed with a type and method taken from the
 * call stack. In the Global context, the message is written as given. Message lookup returns the
 * given default text for every id.
 */
using System.Diagnostics;
using System.Reflection;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.VC.Common.Utilities;

namespace JalvoVan.Std.VC.Common.Utilities
{
    internal interface ILoggerUtilities
    {
        void LogNullParameterError(string parameterName);
        void LogError(string message);
    }

    internal interface INlsUtilities
    {
        string GetVCTranslatedMessage(string messageId, string defaultMessage);
    }

    /// <summary>Writes VC messages through the suite's logger, naming the calling class for ClassLevel.</summary>
    internal class LoggerUtilities : ILoggerUtilities
    {
        private readonly LoggerContextsEnum m_context;

        internal LoggerUtilities(LoggerContextsEnum context) { m_context = context; }

        public void LogNullParameterError(string parameterName)
        {
            LogError("Parameter '" + parameterName + "' is null.");
        }

        public void LogError(string message)
        {
            if (m_context == LoggerContextsEnum.ClassLevel)
            {
                // Frame 0 is LogError and frame 1 is its direct caller, so index 2 names the
                // method one level above that. Through LogNullParameterError, this is the code
                // that reported the null parameter.
                MethodBase caller = new StackFrame(2, false).GetMethod();
                if (caller != null && caller.DeclaringType != null)
                {
                    // Example: a report from Ns.Worker.Run gives "Ns.Worker.Run: Parameter 'x' is
                    // null.". A null method or declaring type leaves the message unprefixed.
                    message = caller.DeclaringType.FullName + "." + caller.Name + ": " + message;
                }
            }
            Logger.Log(LogTypes.Error, message);
        }
    }

    /// <summary>VC messages: no VC NLS namespace ships with the suite, so the default (English) text is given.</summary>
    internal class NlsUtilities : INlsUtilities
    {
        public string GetVCTranslatedMessage(string messageId, string defaultMessage)
        {
            return defaultMessage;
        }
    }
}

namespace JalvoVan.Std.VC.Common
{
    internal enum LoggerContextsEnum { ClassLevel, Global }

    internal class CommonFactory
    {
        internal static readonly CommonFactory Instance = new CommonFactory();

        internal ILoggerUtilities GetLogger(LoggerContextsEnum context) { return new LoggerUtilities(context); }

        internal INlsUtilities CreateNlsUtilities() { return new NlsUtilities(); }
    }
}
