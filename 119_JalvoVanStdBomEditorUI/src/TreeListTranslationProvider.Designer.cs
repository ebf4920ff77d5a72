using System;
using System.Windows.Forms;

using DevExpress.XtraTreeList.Columns;

using JalvoVan.Std.UI.Nls;

namespace JalvoVan.Std.Bom.Editor.UI {
    
    /// <summary>
    /// This is an auto-generated, very simple Translation Provider for TreeList.
    /// </summary>
    public class TreeListTranslationProvider : ITranslationProvider, ITranslationExportProvider {

        /// <summary>
        /// Translates this Control Instance.
        /// </summary>
        /// <param name="control"></param>
		/// <param name="translator"> </param>
		public void Translate(object control, IExtenderTranslator translator, string messageId) {
            Translate(control, null, translator);
		}

        /// <summary>
        /// Returns the Export translations of this Control Instance, in {key, value} pairs.
        /// </summary>
        /// <param name="control"></param>
		/// <param name="translator"> </param>
		/// <param name="messageId"></param>
		public ExportTranslations GetExportTranslations(
			object control, IExtenderTranslator translator, string messageId) {
            ExportTranslations export = new ExportTranslations();
                       
			Translate(control, export, translator);

			return export;
		}

        public bool IsTraverseChildControlsEnabled(object o) {
            return true;
        }

        /// <summary>
        /// This is a internal method to base both Actual Translation and Export Translation Keys. 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="exportTranslations">If this is NULL, the Translation should be done; If not NULL, the Export Key+Default value are returned.</param>
        /// <param name="translator"></param>
        private static void Translate(
            object control, ExportTranslations exportTranslations, IExtenderTranslator translator) {
			var t = (DevExpress.XtraTreeList.TreeList)control;

            String translated;

            foreach (TreeListColumn c in t.Columns) {
                translated = translator.GetMessage(c.Name.ToUpper() + ".Caption");

                if (translated == null) {
                    if (exportTranslations != null) {
                        String key = c.Caption;                        
                        exportTranslations.Add(c.Name.ToUpper() + ".Caption", key);
                    }
				} else {
					c.Caption = translated;
				}
            }
        }
    }
}
