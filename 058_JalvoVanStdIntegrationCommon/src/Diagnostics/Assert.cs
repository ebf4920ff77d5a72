/*
 * Offers static checks that, when they fail, log the caller's method, file position, message and
 * stack trace, then throw an exception of a chosen type. Null checks default to
 * ArgumentNullException and condition checks to SystemException; passing a null Type as
 * exceptionType makes a failed check log without throwing.
 */
using System;
using System.Diagnostics;

namespace JalvoVan.Std.Integration.Common.Diagnostics
{
    internal class Assert
    {
        public static void IsNotNull(object value)
        {
            if (value == null)
            {
                WriteError(typeof(ArgumentNullException), null);
            }

        }

        public static void IsNotNull(object value, string message)
        {
            if (value == null)
            {
                WriteError(typeof(ArgumentNullException), message);
            }

        }

        public static void IsNotNull(object value, Type exceptionType)
        {
            if (value == null)
            {
                WriteError(exceptionType, null);
            }

        }

        public static void IsNotNull(object value, string message, Type exceptionType)
        {
            if (value == null)
            {
                WriteError(exceptionType, message);
            }
        }


        /// <summary>
        /// IsTrue fails on false and IsFalse on true; the overloads differ only in which of message
        /// and exception type they supply.
        /// </summary>
        public static void IsTrue(bool condition, string message, Type exceptionType)
        {
            if (condition == false)
            {
                WriteError(exceptionType, message);
            }
        }

        public static void IsTrue(bool condition)
        {
            if (condition == false)
            {
                WriteError(typeof(SystemException), null);
            }
        }

        public static void IsTrue(bool condition, string message)
        {
            if (condition == false)
            {
                WriteError(typeof(SystemException), message);
            }
        }

        public static void IsTrue(bool condition, Type exceptionType)
        {
            if (condition == false)
            {
                WriteError(exceptionType, null);
            }
        }

        public static void IsFalse(bool condition)
        {
            if (condition == true)
            {
                WriteError(typeof(SystemException), null);
            }
        }

        public static void IsFalse(bool condition, string message)
        {
            if (condition == true)
            {
                WriteError(typeof(SystemException), message);
            }
        }

        public static void IsFalse(bool condition, Type exceptionType)
        {
            if (condition == true)
            {
                WriteError(exceptionType, null);
            }

        }

        public static void IsFalse(bool condition, string message, Type exceptionType)
        {
            if (condition)
            {
                WriteError(exceptionType, message);
            }
        }

        private static void WriteError(Type exceptionType, string message)
        {
            // Skipping two frames drops WriteError and the public Assert method, so frame 0 is the
            // code that made the check; the line number and file name come from debug symbols and
            // are 0 and null when those are missing.
            StackTrace stack = new StackTrace(2, true);
            StackFrame frame = stack.GetFrame(0);

            // With message "x" and ArgumentNullException, the detail reads "[Error - x] [Exception
            // - System.ArgumentNullException]".
            string messageInfo = message != null ? string.Format("[Error - {0}] ", message) : "";
            messageInfo += exceptionType != null ? string.Format("[Exception - {0}]", exceptionType) : "";

            string errorMessage =

                "ASSERT in method: {0} | {1} | {2}\n" +
                " {3} \n" +
                "Stack trace: \n" +
                "{4}";

            String messageCollected = string.Format(errorMessage, frame.GetMethod(), frame.GetFileLineNumber(), frame.GetFileName(), messageInfo, stack);

            SystemLogger.WriteError(messageCollected);

            if (exceptionType != null)
            {
                // Builds the exception through a constructor taking one string, with "Unexpected
                // error." when no message was given. A type without such a constructor makes
                // Activator throw MissingMethodException, and a type that is not an Exception
                // falls back to SystemException below.
                Exception exception = Activator.CreateInstance(exceptionType, message ?? "Unexpected error.") as Exception;
                if (exception == null)
                {
                    exception = new SystemException(message ?? "Unexpected error.");
                }
                throw exception;

            }
        }
        
    }
}
