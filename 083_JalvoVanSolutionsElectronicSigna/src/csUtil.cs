// Electronic-signature core (missing from the checkout): NLS messages of the signature code.
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Nls;

namespace JalvoVan.Solutions.ElectronicSignature
{
    public class csUtil
    {
        private ISmSession m_smSession;
        private static Translator translator;

        public csUtil(ISmSession smSession)
        {
            m_smSession = smSession;
        }

        /// <summary>
        /// The message of the NLS namespace in English, formatted with the parameters; when the
        /// repository has no such message, the default text, else the id with the parameters.
        /// </summary>
        public string CreateNLSMessage(string messageId, string defaultMessage, object[] parameters, string nameSpace)
        {
            if (translator == null)
            {
                Translator t = new Translator();
                t.Init("en");
                translator = t;
            }
            string text = translator.GetMessage(nameSpace, "e" + messageId.PadLeft(5, '0'), "Errors", "1.0");
            if (string.IsNullOrEmpty(text))
                text = string.IsNullOrEmpty(defaultMessage) ? nameSpace + " " + messageId + ": " + string.Join(" | ", Array.ConvertAll(parameters ?? new object[0], Convert.ToString)) : defaultMessage;
            else if (parameters != null)
                text = string.Format(text, parameters);
            return text;
        }
    }
}
