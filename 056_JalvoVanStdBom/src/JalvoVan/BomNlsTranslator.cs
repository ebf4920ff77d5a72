/*
 * Looks up a control caption by message id, trying the BOM namespace before the default one and
 * falling back to the caller's default text.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Nls;
using ITranslator = JalvoVan.Std.Nls.ITranslator;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class BomNlsTranslator : IBomNlsTranslator
    {
        private readonly ITranslator nlsTranslator;
        private readonly string bomNamespace;
        private readonly string defaultNamespace;

        public BomNlsTranslator(ITranslator nlsTranslator, string bomNamespace, string defaultNamespace)
        {
            this.nlsTranslator = nlsTranslator;
            this.bomNamespace = bomNamespace;
            this.defaultNamespace = defaultNamespace;
        }
        public string Translate(string messageId, string defaultTranslation)
        {
            // The id is upper-cased and suffixed with .Caption, so 'save' is looked up as
            // SAVE.Caption in the Controls group; a null id throws here.
            string result = nlsTranslator.GetMessage(bomNamespace, messageId.ToUpper() + ".Caption", "Controls", "1.0");
            if (result == "")
            {
                result = nlsTranslator.GetMessage(defaultNamespace, messageId.ToUpper() + ".Caption", "Controls", "1.0");
            }

            if (result == "")
            {
                return defaultTranslation;
            }

            return result;
        }
    }
}
