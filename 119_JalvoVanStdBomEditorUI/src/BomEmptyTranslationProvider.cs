/*
 * Implements both translation interfaces as a no-op: translating leaves the control unchanged,
 * exporting returns an empty ExportTranslations, and child-control traversal is reported as
 * enabled.
 */
using JalvoVan.Std.UI.Nls;

namespace JalvoVan.Std.Bom.Editor.UI
{

    public class BomEmptyTranslationProvider : ITranslationProvider, ITranslationExportProvider
    {
        public ExportTranslations GetExportTranslations(object control, IExtenderTranslator translator, string messageId)
        {
            return new ExportTranslations();
        }

        public void Translate(object control, IExtenderTranslator translator, string messageId)
        {
        }

        public bool IsTraverseChildControlsEnabled(object control)
        {
            return true;
        }
    }
}
