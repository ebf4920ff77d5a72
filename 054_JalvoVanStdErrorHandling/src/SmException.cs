/*
 * Builds the text of an application exception from keyed, translated error messages, and folds
 * inner exceptions into the same text. Every constructor appends one chunk made by
 * CreateErrorChunk. Constructors that take an inner exception first write a chunk for it, reusing
 * an inner message that already starts with the jalvoVanError tag as it is. The static
 * ExceptionHandler.MechanismEnabled switch chooses the format: when on, each chunk is a tagged
 * block with code, message, stack trace and parameters; when off, it is the translated text ending
 * in a semicolon. The switch is read both while building and when Message is read, where a missing
 * stack trace is filled in.
 */
using System;
using System.IO;
using System.Diagnostics;
using JalvoVan.Std.Nls;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.ErrorHandling
{

    #region SmException
    public class SmException : ApplicationException
        {
            #region constructor
            /// <summary>
            /// The inner chunk comes first and this exception's chunk is appended, so wrapping
            /// SmExceptions repeatedly stacks chunks from innermost to outermost.
            /// </summary>
            public SmException(string key, Exception innerException)
                : base(string.Empty, innerException)
            {
                // A null inner exception is allowed; then only this exception's chunk is written.
                if (innerException != null)
                {
                    // An inner SmException built with the switch on starts with the jalvoVanError
                    // tag, so its text is taken over unchanged instead of being wrapped in a
                    // second chunk. Reading its Message may first add its stack trace.
                    if (IsSmartException(innerException.Message))
                    {
                        this.message = innerException.Message;
                    }
                    else
                    {
                        this.message = ParseUnknownExceptionToErrorChunk(innerException);
                    }
                }

                // The full code joins namespace and key with a colon, for example
                // "JalvoVan.Std.Nls.Errors.Common:NotFound", and CreateErrorChunk splits it again
                // at the first colon.
                this.message += CreateErrorChunk(defaultErrorNamespace + keyAndNamespaceSeperator + key, string.Empty, null, this.StackTrace);

            }

            public SmException(string key)
            {
                // An exception that has not been thrown yet has a null StackTrace, so with the
                // switch on CreateErrorChunk captures the current call stack itself.
                this.message += CreateErrorChunk(defaultErrorNamespace + keyAndNamespaceSeperator + key, string.Empty, null, this.StackTrace);
            }

            public SmException(string key, ErrorSeverity Severity)
            {
                this.message += CreateErrorChunk(defaultErrorNamespace + keyAndNamespaceSeperator + key, string.Empty, null, this.StackTrace);
                // Severity only sets the property and does not change the message text.
                this.Severity = Severity;
            }

            /// <summary>
            /// The inner exception is handled as in the constructor without parameters, and the
            /// code and parameters are appended after it.
            /// </summary>
            public SmException(string key, Exception innerException, object[] parameters)
                : base(string.Empty, innerException)
            {
                if (innerException != null)
                {
                    if (IsSmartException(innerException.Message))
                    {
                        this.message = innerException.Message;
                    }
                    else
                    {
                        this.message = ParseUnknownExceptionToErrorChunk(innerException);
                    }
                }

                this.message += CreateErrorChunk(defaultErrorNamespace + keyAndNamespaceSeperator + key, string.Empty, parameters, this.StackTrace);
            }

            /// <summary>
            /// A call such as new SmException(key, "x") binds to the (key, errorNamespace)
            /// overload, not to this one, so a single string parameter has to be passed inside an
            /// object array.
            /// </summary>
            public SmException(string key, params object[] parameters)
            {
                this.message += CreateErrorChunk(defaultErrorNamespace + keyAndNamespaceSeperator + key, string.Empty, parameters, this.StackTrace);
            }

            public SmException(string key, object[] parameters, ErrorSeverity Severity)
            {
                this.message += CreateErrorChunk(defaultErrorNamespace + keyAndNamespaceSeperator + key, string.Empty, parameters, this.StackTrace);
                this.Severity = Severity;
            }

            public SmException(string key, string errorNamespace, Exception innerException)
                : base(string.Empty, innerException)
            {
                if (innerException != null)
                {
                    if (IsSmartException(innerException.Message))
                    {
                        this.message = innerException.Message;
                    }
                    else
                    {
                        this.message = ParseUnknownExceptionToErrorChunk(innerException);
                    }

                }

                // errorNamespace replaces the default namespace. A colon inside it would move the
                // split point in CreateErrorChunk, because only the first colon is looked for.
                this.message += CreateErrorChunk(errorNamespace + keyAndNamespaceSeperator + key, string.Empty, null, this.StackTrace);

            }

            public SmException(string key, string errorNamespace)
            {
                this.message += CreateErrorChunk(errorNamespace + keyAndNamespaceSeperator + key, string.Empty, null, this.StackTrace);

            }

            /// <summary>
            /// The inner exception is handled the same way; the code and parameters follow it.
            /// </summary>
            public SmException(string key, string errorNamespace, Exception innerException, object[] parameters)
                : base(string.Empty, innerException)
            {
                if (innerException != null)
                {
                    if (IsSmartException(innerException.Message))
                    {
                        this.message = innerException.Message;
                    }
                    else
                    {
                        this.message = ParseUnknownExceptionToErrorChunk(innerException);
                    }
                }

                this.message += CreateErrorChunk(errorNamespace + keyAndNamespaceSeperator + key, string.Empty, parameters, this.StackTrace);

            }

            public SmException(string key, string errorNamespace, object[] parameters)
            {
                this.message += CreateErrorChunk(errorNamespace + keyAndNamespaceSeperator + key, string.Empty, parameters, this.StackTrace);

            }
            #endregion

            #region private methods

            /// <summary>
            /// Turns one error into text. errorCode is either namespace:key or empty, and
            /// errorMessage is given only for exceptions that are not SmExceptions. Any failure
            /// inside, from configuration, the cast or translation, is caught below, so a
            /// constructor does not throw because of it.
            /// </summary>
            private string CreateErrorChunk(string errorCode, string errorMessage, object[] parameters, string stackTrace)
            {

                string errorChunk;

                try
                {
                    string language;
                    IConfiguration configuration = Configuration.Create(null);
                    // The language is looked up on every call. A null or empty value falls back to
                    // "en", and a non-string value makes the cast throw and ends in the catch
                    // block.
                    language = (string)configuration[legacyPrefConfigUri, defaultLanguageKey];
                    if (language == null || language == string.Empty)
                    {
                        language = defaultLanguage;
                    }

                    Translator translator = new Translator();
                    translator.Init(language);

                    string containerCode;
                    string messageCode;

                    // The empty code passed for foreign exceptions has no colon, so both parts
                    // stay empty.
                    int index = errorCode.IndexOf(":");
                    if (index >= 0)
                    {
                        containerCode = errorCode.Substring(0, index);
                        messageCode = errorCode.Substring(index + 1);
                    }
                    else
                    {
                        containerCode = string.Empty;
                        messageCode = string.Empty;
                    }

                    string sysMessage;


                    if (ExceptionHandler.MechanismEnabled)
                    {
                        #region ExceptionHandler.MechanismEnabled == true
                        // Tagged form: code, message, stack trace and parameters are written in
                        // that order inside one jalvoVanError element, each part only when it has
                        // content.
                        errorChunk = jalvoVanErrorElementName;

                        if (errorCode != string.Empty && errorCode != null)
                        {
                            errorChunk += errorCodeElementName + errorCode + errorCodeCloseElementName;
                        }

                        // A given message from a foreign exception wins. Otherwise the text is
                        // translated from the code, with FormatMessage filling in the parameters
                        // when there are any.
                        if (errorMessage != string.Empty && errorMessage != null)
                        {
                            errorChunk += errorMessageElementName + errorMessage + errorMessageCloseElementName;
                        }
                        else
                        {
                            if (messageCode != string.Empty && messageCode != null)
                            {
                                if (parameters != null && parameters.Length > 0)
                                {
                                    errorMessage = translator.FormatMessage(containerCode, messageCode, errorsAppendixId, errorsVersion, parameters);
                                }
                                else
                                {
                                    errorMessage = translator.GetMessage(containerCode, messageCode, errorsAppendixId, errorsVersion);
                                }

                                errorChunk += errorMessageElementName + errorMessage + errorMessageCloseElementName;
                            }
                        }

                        // Before a throw the trace is null, so the current call stack is captured
                        // instead. It therefore includes the frames of this method and the
                        // constructor.
                        if (stackTrace == string.Empty || stackTrace == null)
                        {
                            stackTrace = new StackTrace().ToString();
                        }

                        if (stackTrace != string.Empty && stackTrace != null)
                        {
                            errorChunk += stackTraceElementName + stackTrace + stackTraceCloseElementName;
                        }

                        // Each parameter is written with its ToString text; a null element becomes
                        // an empty parameter element.
                        if (parameters != null && parameters.Length > 0)
                        {
                            errorChunk += parametersElementName;

                            for (int i = 0; i < parameters.Length; i++)
                            {
                                errorChunk += parameterElementName + parameters[i] + parameterCloseElementName;
                            }

                            errorChunk += parametersCloseElementName;
                        }

                        errorChunk += jalvoVanErrorCloseElementName;
                        #endregion
                    }
                    else
                    {
                        #region ExceptionHandler.MechanismEnabled == false

                        // Plain form keeps only the translated text. An empty translation is
                        // replaced by a note with the full code, e.g. "Error message was not found
                        // (JalvoVan.Std.Nls.Errors.Common:NotFound)".
                        if (errorCode != string.Empty && errorCode != null)
                        {
                            if (parameters != null && parameters.Length > 0)
                            {
                                sysMessage = translator.FormatMessage(containerCode, messageCode, errorsAppendixId, errorsVersion, parameters);
                            }
                            else
                            {
                                sysMessage = translator.GetMessage(containerCode, messageCode, errorsAppendixId, errorsVersion);
                            }

                            if (sysMessage != string.Empty)
                            {
                                errorChunk = sysMessage;
                            }
                            else
                            {
                                errorChunk = errorNotFoundMessage + " (" + errorCode + ")";
                            }
                        }
                        else if (errorMessage != string.Empty && errorMessage != null)
                        {
                            // Reached for foreign exceptions, whose own message is used as it is.
                            errorChunk = errorMessage;
                        }
                        else
                        {
                            errorChunk = string.Empty;
                        }

                        // Chunks are separated by a semicolon, e.g. an inner "Disk full" and a key
                        // translated as "Not found" give "Disk full;Not found;". A text already
                        // ending in ';' gets no second one.
                        if (errorChunk[errorChunk.Length - 1] != ';')
                        {
                            errorChunk += ";";
                        }

                         #endregion

                    }
                }
                catch (Exception ex)
                {
                    // The fallback puts the failure's message, errorMessage and the stack trace on
                    // three lines. For keyed codes errorMessage is empty, and the trace may still
                    // be null, so those lines can be blank.
                    errorChunk = ex.Message + "\r\n" + errorMessage + "\r\n" + stackTrace;
                }

                return errorChunk;
            }



            /// <summary>
            /// Foreign exceptions get an empty code, so their chunk carries only their message and
            /// their own stack trace. If they were never thrown that trace is null, and tagged form
            /// then captures the current stack.
            /// </summary>
            private string ParseUnknownExceptionToErrorChunk(Exception e)
            {
                return CreateErrorChunk("", e.Message, null, e.StackTrace);
            }

            #endregion

            #region consts
            /// <summary>
            /// Passed with the container and message code to every translator lookup.
            /// </summary>
            const string errorsAppendixId = "Errors";
            const string errorsVersion = "1.0";

            /// <summary>
            /// The opening tag also marks a message as an SmException chunk in IsSmartException.
            /// </summary>
            static string jalvoVanErrorElementName = "<jalvoVanError>";
            static string jalvoVanErrorCloseElementName = "</jalvoVanError>";


            static string errorCodeElementName = "<errorCode>";
            static string errorCodeCloseElementName = "</errorCode>";

            static string errorMessageElementName = "<errorMessage>";
            static string errorMessageCloseElementName = "</errorMessage>";


            static string stackTraceElementName = "<stackTrace>";
            /// <summary>
            /// Used only by UpdateStackTrace, for messages without tags.
            /// </summary>
            static string stackTracePrefix = "Stack Trace:";
            static string stackTraceCloseElementName = "</stackTrace>";

            static string parametersElementName = "<parameters>";
            static string parametersCloseElementName = "</parameters>";

            static string parameterElementName = "<parameter>";
            static string parameterCloseElementName = "</parameter>";

            const string keyAndNamespaceSeperator = ":";
            internal const string defaultErrorNamespace = "JalvoVan.Std.Nls.Errors.Common";
            const string errorNotFoundMessage = "Error message was not found";
            /// <summary>
            /// Configuration source and key for the message language; defaultLanguage applies when
            /// the key yields nothing.
            /// </summary>
            const string legacyPrefConfigUri = "jalvovan.std.legacyPreferences.config";
            const string defaultLanguageKey = "Options.DefaultLanguage";
            const string defaultLanguage = "en";

            #endregion
            #region members
            /// <summary>
            /// Only the two severity constructors and the setter change this value.
            /// </summary>
            ErrorSeverity severity = ErrorSeverity.FatalError;
            /// <summary>
            /// Holds the accumulated text of all chunks. It starts null, and += works on it because
            /// string concatenation treats null as empty.
            /// </summary>
            string message;
            #endregion
            #region properties
            #region override
            /// <summary>
            /// The base message is empty, so this returns the assembled chunks. With the switch on,
            /// the first read after a throw can write a stack trace into the stored text, which
            /// later reads then see.
            /// </summary>
            public override string Message
            {
                get
                {
                    if (ExceptionHandler.MechanismEnabled)
                    {
                        UpdateStackTrace();
                    }
                    return this.message;
                }
            }
            #endregion

            public ErrorSeverity Severity
            {
                get { return severity; }
                set { severity = value; }
            }
            #endregion
            #region private methods
            /// <summary>
            /// The tag must be at the very start. A text that has it only further in, such as a
            /// plain chunk followed by a tagged one, is treated as foreign.
            /// </summary>
            private static bool IsSmartException(string errorChunk)
            {
                return errorChunk.IndexOf(jalvoVanErrorElementName) == 0;
            }

            private void UpdateStackTrace()
            {
                // Acts at most once, and only after a throw, when StackTrace is set. It needs a
                // non-empty message that has no stackTrace element yet, such as text built while
                // the switch was off or by the catch fallback.
                if (this.StackTrace != null && this.StackTrace != string.Empty && this.message != null && this.message != string.Empty && this.message.IndexOf(stackTraceElementName) == -1)
                {
                    string stackTraceChunk = stackTraceElementName + this.StackTrace + stackTraceCloseElementName;

                    // This is the position of the first closing jalvoVanError tag, so in a chained
                    // message the trace is inserted into the first chunk, just before its closing
                    // tag.
                    int errorCodeIndex = this.message.IndexOf(jalvoVanErrorCloseElementName);

                    if (errorCodeIndex == -1)
                    {
                        // Plain text gets the trace appended after "Stack Trace:". The prefix
                        // check stops repeated reads from adding it again, since such text still
                        // has no stackTrace element.
                        if (this.message.IndexOf(stackTracePrefix) == -1)
                        {
                            this.message = this.message + " " + stackTracePrefix + this.StackTrace;
                        }
                    }
                    else
                    {
                        this.message = this.message.Insert(errorCodeIndex, stackTraceChunk);
                    }
                }
            }
            #endregion

}
    #endregion

}
