/*
 * Adapts a pluggable translation logic object to the NLS translator interfaces. Init must supply
 * the logic before any translation call. During the three-argument Translate, the extender
 * translator is held in a field so the logic can call back GetTranslatedText and
 * GetTranslatedHint, and it is cleared afterwards, even when the logic throws.
 */
using JalvoVan.Std.Common.Interfaces.NLS;
using JalvoVan.Std.UI.Nls;

namespace JalvoVan.Std.Common.JalvoVan.NLS
{
    public class JalvovanTranslationProvider : global::JalvoVan.Std.Common.Interfaces.NLS.ITranslationProvider, global::JalvoVan.Std.UI.Nls.ITranslationProvider, ITranslationExportProvider, IControlTranslator
    {
        private IExtenderTranslator translator;
        private ITranslationProviderLogic translationProviderLogic;

        public void Init(ITranslationProviderLogic translationProviderLogic)
        {
            this.translationProviderLogic = translationProviderLogic;
        }

        public void Translate(object control)
        {
            //Do nothing.
        }

        /// <summary>
        /// Only Windows Forms controls reach the logic; any other object just sets the translator
        /// briefly and then clears it.
        /// </summary>
        public void Translate(object control, IExtenderTranslator translator, string messageId)
        {
            this.translator = translator;
            try
            {
                if (control is System.Windows.Forms.Control)
                {
                    translationProviderLogic.Translate(control);
                }
            }
            finally
            {
                this.translator = null;
            }
        }

        public bool IsTraverseChildControlsEnabled(object control)
        {
            return translationProviderLogic.DrillDown;
        }

        public ExportTranslations GetExportTranslations(object control, IExtenderTranslator translator, string messageId)
        {
            return new ExportTranslations();
        }

        /// <summary>
        /// Message keys are the upper-cased id plus a suffix, so okButton looks up
        /// OKBUTTON.Caption; outside a Translate call this returns an empty string.
        /// </summary>
        public string GetTranslatedText(string controlId)
        {
            string translatesString = string.Empty;
            if (translator != null)
            {
                translatesString = translator.GetMessage(controlId.ToUpper() + ".Caption");
            }

            return translatesString;
        }

        public string GetTranslatedHint(string controlId)
        {
            string translatedHint = string.Empty;
            if (translator != null)
            {
                translatedHint = translator.GetMessage(controlId.ToUpper() + ".Hint");
            }

            return translatedHint;
        }
    }
}
