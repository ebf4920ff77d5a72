using System;
using System.Web;
using JalvoVan.Std.Nls;

namespace JalvoVan.Std.Web
{
	/// <summary>
	/// Messages of the NLS repository in the user's language (webEditor configuration, languageId;
	/// English when unset), or the given default text when the repository lacks them.
	/// </summary>
	public class NlsUtility
	{
		/// <summary>NLS namespace of the web editor's own messages.</summary>
		public const string WebEditorNamespace = "jalvovan.std.NLS.Controls.WebEditor";

		private static Translator translator;

		private static Translator Translator
		{
			get
			{
				if (translator == null)
				{
					Translator newTranslator = new Translator();
					newTranslator.Init((string)JalvoVan.Std.Foundation.Configuration.GetInstance(null)[Internal.Constants.Config.NamespaceUri, Internal.Constants.Config.LanguageId] ?? "en");
					translator = newTranslator;
				}
				return translator;
			}
		}

		public static string GetTranslatedMessage(string messageId, string defaultText)
		{
			return GetTranslatedMessage(WebEditorNamespace, messageId, defaultText);
		}

		/// <summary>The message; a message id with an appendix is written "APPENDIX.ID" (as BTNEXECUTEQUERY.NAMOK).</summary>
		public static string GetTranslatedMessage(string nameSpace, string messageId, string defaultText)
		{
			int dot = messageId.IndexOf('.');
			string appendixId = dot < 0 ? "Common" : messageId.Substring(0, dot);
			string message = Translator.GetMessage(nameSpace, messageId.Substring(dot + 1), appendixId, null);
			return message.Length > 0 ? message : defaultText;
		}

		public static string GetTranslatedMessageToHtml(string messageId, string defaultText)
		{
			return HttpUtility.HtmlEncode(GetTranslatedMessage(messageId, defaultText));
		}

		public static string GetTranslatedMessageToHtml(string nameSpace, string messageId, string defaultText)
		{
			return HttpUtility.HtmlEncode(GetTranslatedMessage(nameSpace, messageId, defaultText));
		}

		public static string GetTranslatedFormatMessage(string nameSpace, string messageId, string defaultText, params object[] arguments)
		{
			return String.Format(GetTranslatedMessage(nameSpace, messageId, defaultText), arguments);
		}

		/// <summary>The web editor's message formatted with the arguments, for HTML.</summary>
		public static string GetTranslatedFormatMessageToHtml(string messageId, string defaultText, object[] arguments)
		{
			return GetTranslatedFormatMessageToHtml(WebEditorNamespace, messageId, defaultText, arguments);
		}

		public static string GetTranslatedFormatMessageToHtml(string nameSpace, string messageId, string defaultText, params object[] arguments)
		{
			return HttpUtility.HtmlEncode(GetTranslatedFormatMessage(nameSpace, messageId, defaultText, arguments));
		}
	}
}
