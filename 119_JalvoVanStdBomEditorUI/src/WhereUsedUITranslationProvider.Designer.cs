using System;
using System.Windows.Forms;

using JalvoVan.Std.UI.Nls;
using JalvoVan.Std.Bom.UI;

namespace JalvoVan.Std.Bom.Editor.UI {

    /// <summary>
    /// This is an auto-generated, very simple Translation Provider for WhereUsedUI.
    /// 
    /// You can edit this file, and it won't be overwritten.
    /// </summary>
    public class WhereUsedUITranslationProvider : ITranslationProvider, ITranslationExportProvider {
        private JalvoVanSimpleExtenderTranslationProvider simpleProvider;
        public WhereUsedUITranslationProvider() {
            simpleProvider = new JalvoVanSimpleExtenderTranslationProvider();
        }
        public void Translate(object control, IExtenderTranslator translator, string messageId) {
            Translate(control, null, translator);
        }
        public ExportTranslations GetExportTranslations(object control, IExtenderTranslator translator, string messageId) {
			ExportTranslations export = new ExportTranslations();
			Translate(control, export, translator);
			return export;
		}
        public bool IsTraverseChildControlsEnabled(object o) {
            return true;
        }
        private void Translate(object control, ExportTranslations exportTranslations, IExtenderTranslator translator) {
			WhereUsedUI ctrl = (WhereUsedUI)control;

			foreach (Control subControl in ctrl.Controls) {
                if (subControl.GetType() != typeof(BomTreeList)) {
                    if (exportTranslations == null) {
                        simpleProvider.Translate(subControl, translator, subControl.Name.ToUpper() + ".Caption");
                    } else {
						ExportTranslations t = simpleProvider.GetExportTranslations(
							subControl, translator, subControl.Name.ToUpper() + ".Caption");
                        foreach (String key in t.Keys) {							
							exportTranslations.Add(key, t[key]);
						}
                    }
                }
            }
        }
    }
}
