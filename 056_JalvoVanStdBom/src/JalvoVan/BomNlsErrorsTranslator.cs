/*
 * Turns BOM messages into localized error text through an NLS translator. A public Translate maps
 * the BomMessage to an integer code with JalvoVanMessagesMapper, and a private overload formats
 * that code as an id of 'e' plus five digits and looks it up in the Errors group, first under the
 * BOM namespace and then under the default one. An empty result counts as not found at each stage,
 * and if both lookups fail the caller gets a 'Message ... was not found' text instead of an
 * exception. Calls with arguments use FormatMessage so the arguments are merged into the text,
 * while calls without them use GetMessage.
 */
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Nls;
using ITranslator = JalvoVan.Std.Nls.ITranslator;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class BomNlsErrorsTranslator : IBomNlsErrorsTranslator
    {
        private const string errorMessageNotFound = "Message \"{0}\" was not found.";
        private readonly ITranslator nlsTranslator;
        private readonly string bomNamespace;
        private readonly string defaultNamespace;

        public BomNlsErrorsTranslator(ITranslator nlsTranslator, string bomNamespace, string defaultNamespace)
        {
            this.nlsTranslator = nlsTranslator;
            this.bomNamespace = bomNamespace;
            this.defaultNamespace = defaultNamespace;
        }

        private string Translate(int errorCode, params object[] arguments)
        {
            string result;
            // For example, code 42 becomes the id e00042.
            string tmpString = string.Format("e{0:D5}", errorCode);
            if (arguments == null || arguments.Length == 0)
            {
                // Null or empty arguments fall through to the plain lookup, so no formatting is
                // tried.
                result = Translate(errorCode);
            }
            else
            {
                result = nlsTranslator.FormatMessage(bomNamespace, tmpString, "Errors", "1.0", arguments);
                if (result.Equals(string.Empty))
                {
                    result = nlsTranslator.FormatMessage(defaultNamespace, tmpString, "Errors", "1.0", arguments);

                    if (result.Equals(string.Empty))
                    {
                        result = string.Format(errorMessageNotFound, tmpString);
                    }
                }
            }

            return result;
        }

        public string Translate(BomMessage bomMessage, params object[] arguments)
        {
            int messageCode = JalvoVanMessagesMapper.GetMessageCode(bomMessage);
            return Translate(messageCode, arguments);
        }

        private string Translate(int errorCode)
        {
            string tmpString = string.Format("e{0:D5}", errorCode);
            string result = nlsTranslator.GetMessage(bomNamespace, tmpString, "Errors", "1.0");
            if (result.Equals(string.Empty))
            {
                result = nlsTranslator.GetMessage(defaultNamespace, tmpString, "Errors", "1.0");
                if (result.Equals(string.Empty))
                {
                    result = string.Format(errorMessageNotFound, tmpString);
                }
            }

            return result;
        }
        public string Translate(BomMessage bomMessage)
        {
            int messageCode = JalvoVanMessagesMapper.GetMessageCode(bomMessage);
            return Translate(messageCode);
        }
    }
}
