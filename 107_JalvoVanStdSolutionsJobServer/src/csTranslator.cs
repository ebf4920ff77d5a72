using System;
using JalvoVan.Std.Nls;

namespace JalvoVan.Std.Solutions.JobServer
{
    /// <summary>
    /// The job server's messages and button captions from the NLS repository, in the language of
    /// the job server's session; a message that is not there gives the default text.
    /// </summary>
    public class csTranslator
    {
        private const string languageVersion = "1.0";
        private readonly Translator m_translator = new Translator();

        public csTranslator()
        {
            string language = Globals.SmGlobalSession == null ? null : Globals.SmGlobalSession.DefaultLanguage;
            m_translator.Init(string.IsNullOrEmpty(language) ? "en" : language);
        }

        public string GetErrorMessage(string namespaceUri, string messageID, string defaultMessage, object[] parameters)
        {
            string id = messageID.PadLeft(5, '0');
            string message = m_translator.GetMessage(namespaceUri, "e" + id, "Errors", languageVersion);
            if (message == string.Empty)
                message = defaultMessage;
            return parameters == null ? message : string.Format(message, parameters);
        }

        public string GetButtonCaption(string buttonName, string defaultCaption)
        {
            string caption = m_translator.GetMessage("jalvovan.std.NLS.Controls", buttonName + ".Caption", "Controls", languageVersion);
            return caption == string.Empty ? defaultCaption : caption.Replace("&", string.Empty);
        }
    }
}
