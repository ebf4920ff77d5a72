using System;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.PLMDB.GUI.Windows;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    /// <summary>
    /// Starter for the related change request report. Unlike the standard-items starter, it also
    /// fills the hook's folder names into the instruction text.
    /// </summary>
    internal class RelatedECRsInBOMStarter : StandardReportStarter
    {

        public RelatedECRsInBOMStarter(System.Windows.Forms.Form formToOpen, string sLanguageID) : base(formToOpen, sLanguageID)
        {
        }

        /// <summary>
        /// Start.
        /// </summary>
        /// <param name="smSession">JalvoVan session object.</param>
        /// <param name="smRecListIn">The records of the selected items.</param>
        public void Perform(ISmSession smSession, ISmRecordList smRecListIn)
        {
            try
            {
                // The hook is set before Perform() because SetNLSControlCaptions reads PLMDBHook.
                // A new hook is made for every launch.
                PLMDBHook = new RelatedECRsInBOM(smSession, smRecListIn);
                Perform();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Set translated captions to all controls on NLS controls container.
        /// </summary>
        /// <param name="formControl">The control to handle</param>
        /// <param name="languaugeId">The language ID to use</param>
        public override void SetNLSControlCaptions(Control formControl, string languaugeId)
        {
            // The base runs first so the instruction text read below is the caption the base has
            // just set.
            base.SetNLSControlCaptions(formControl, languaugeId);
            // These casts hold only when PLMDBHook is a RelatedECRsInBOM and Gui is a
            // RelatedECRsInBOMForm. Otherwise they throw InvalidCastException.
            RelatedECRsInBOM bc = (RelatedECRsInBOM)PLMDBHook;
            // Folder names {"A", "B"} become "A or B". An empty list inserts no names.
            string folderNames = String.Join(" or ", bc.FolderNames);
            RelatedECRsInBOMForm f = (RelatedECRsInBOMForm)Gui;
            String instructionsText = f.Instructions.Text;
            f.Instructions.Text =
                Utils.FormatString(instructionsText,
                                  folderNames);
        }
    }
}
