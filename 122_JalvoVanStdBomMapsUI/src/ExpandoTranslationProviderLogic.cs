/*
 * Translates Expando captions: Init stores the translator, and Translate looks up an Expando's
 * Name and writes the result to its Text; other controls are left untouched.
 */
using JalvoVan.Std.Common.Interfaces.NLS;
using JalvoVan.Std.Bom.UI.XPExplorerBar;

namespace JalvoVan.Std.Bom.Maps.UI
{
    public class ExpandoTranslationProviderLogic : ITranslationProviderLogic
    {
        private IControlTranslator controlTranslator;

        public bool IsTraverseChildControlsEnabled(object control)
        {
            return true;
        }

        /// <summary>
        /// Call before Translate: until then the translator field is null, so translating an
        /// Expando would throw.
        /// </summary>
        public void Init(IControlTranslator controlTranslator)
        {
            this.controlTranslator = controlTranslator;
        }

        public void Translate(object control)
        {
            if (control is Expando)
            {
                Expando expando = (Expando)control;
                string translatedName = this.controlTranslator.GetTranslatedText(expando.Name);
                // A null or empty lookup result keeps the control's current Text instead of
                // blanking it.
                if (translatedName != null && translatedName != string.Empty)
                    expando.Text = translatedName;
            }
        }

        public bool DrillDown
        {
            get { return true; }
        }
    }
}
