/*
 * A translation provider that does nothing. Translate leaves the control untouched, the export
 * returns a freshly constructed ExportTranslations, and child controls are never traversed.
 */
using JalvoVan.Std.UI.Nls;

namespace JalvoVan.Std.Bom.Model.JalvoVan
{
    public class EmptyTranslationProvider : ITranslationProvider, ITranslationExportProvider
    {
        public void Translate(object control, IExtenderTranslator translator, string messageId)
        {
        }

        public ExportTranslations GetExportTranslations(object control, IExtenderTranslator translator, string messageId)
        {
            return new ExportTranslations();
        }

        public bool IsTraverseChildControlsEnabled(object control)
        {
            return false;
        }
    }
}
