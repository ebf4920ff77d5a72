using System;
using System.Globalization;

namespace JalvoVan.Std.Foundation.Logger
{
    /// <summary>
    /// This class constructs the needed entities for passing the logging by the Logger component.
    /// This class rise to Message and Level objects, already formatted for the external component
    /// that uses the Logger in term.
    /// </summary>
    public class LoggerFormatter : ILoggerFormatter
	{

        /// <summary>
        /// Constructor.
        /// </summary>
        public LoggerFormatter()
        {}

        /// <summary>
        /// This method format the logging to be ready once passed to the logging implementation entities.
        /// </summary>
        /// <param name="Message">Message given by the external component.</param>
        /// <param name="args">Detailed data to be added to the given message.</param>
        /// <returns>
        /// 	<para>valid Message for the external component, including that data in the args.</para>
        /// </returns>
        public string Format(string Message, params object[] args)
        {
            // Current culture means numbers and dates in args follow the user's locale. A
            // placeholder index beyond args, or unbalanced braces, throws FormatException, for
            // example "{1}" with one argument.
            return String.Format(CultureInfo.CurrentCulture, Message, args);
        }
	}
}
