/*
 * Looks up caption text for filter messages through the injected translator under a fixed
 * namespace, returning the caller's default when the lookup yields an empty string.
 */
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Nls;

namespace JalvoVan.Std.Filters.JalvoVan
{
    public class FilterNlsTranslator : IFilterNlsTranslator
    {
        const string defaultNamespace = "JalvoVan.Std.NLS.Controls";
        private readonly ITranslator nlsTranslator;

        public FilterNlsTranslator(ITranslator nlsTranslator)
        {
            this.nlsTranslator = nlsTranslator;
        }

        public string Translate(string messageId, string defaultTranslation)
        {
            const string strFilter = "Caption";
            // The key is the uppercased id plus ".Caption", so "ok" becomes "OK.Caption"; a null
            // messageId throws here.
            var strRes = nlsTranslator.GetMessage(defaultNamespace, messageId.ToUpper() + "." + strFilter, "Controls", "1.0");
            if (strRes == "") return defaultTranslation;
            return strRes;
        }
    }
}
