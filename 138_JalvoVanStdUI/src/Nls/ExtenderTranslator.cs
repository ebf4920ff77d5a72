/*
 * Looks up message ids in several NLS namespaces through one Translator set up for a single
 * language. The appendix is always "Controls" and the version always "1.0". Both lookup methods
 * try the namespaces in collection order and return the first text that is neither null nor empty,
 * or null when no namespace has one.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.Nls;
using System.Collections.Specialized;
using System.Web.UI;

namespace JalvoVan.Std.UI.Nls
{
	internal class ExtenderTranslator : IExtenderTranslator
	{
		private const string AppendixId = "Controls";
		private const string Version = "1.0";
		private Translator translator = new Translator();
		private string languageId = string.Empty;
		private StringCollection nlsNamespaces;

        internal ExtenderTranslator(string languageId, StringCollection nlsNamespaces)
        {
            this.languageId = languageId;
            this.nlsNamespaces = nlsNamespaces;
            // Init is called only here, so every lookup on this instance uses the language given
            // to the constructor.
            this.translator.Init(languageId);
        }

        public string GetMessageFormat(string messageId, params object[] arguments)
        {
            // Namespace order decides precedence. An empty result counts as a miss, so a later
            // namespace can still supply the text.
            foreach (string ns in this.nlsNamespaces)
            {
                string message = this.translator.FormatMessage(ns, messageId, AppendixId, Version, arguments);
                if (message != null && message.Length > 0)
                {
                    return message;
                }
            }

            return null;
        }

        public string GetMessage(string messageId)
        {
            foreach (string ns in this.nlsNamespaces)
            {
                string message = this.translator.GetMessage(ns, messageId, AppendixId, Version);
                if (message != null && message.Length > 0)
                {
                    return message;
                }
            }

            return null;
        }
	}
}
