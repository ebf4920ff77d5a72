/*
 * Connects a ReportsProgressForm to the progress events of a StandardReports hook. When the hook
 * raises ShowProgress, the form is shown and then bound to the hook's Progress object;
 * CloseProgress closes and disposes it. Progress bar controls get their own prefix from
 * GetControlPrefix.
 */
using System;
using JalvoVan.Solutions.PLMDB.GUI.Windows;
using JalvoVan.Solutions.PLMDB;
using System.Windows.Forms;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    class ReportsProgressFormStarter : SolutionsFormStarter
    {
        public ReportsProgressFormStarter(Form formToOpen, string sLanguageID, Hook oPLMDB)
            : base(formToOpen, sLanguageID)
        {
            this.PLMDBHook = oPLMDB;
            // The passed sLanguageID reaches only the base constructor, because LanguageID is then
            // replaced by the session's default language.
            this.LanguageID = oPLMDB.Session.DefaultLanguage;

            // TypedPLMDBHook uses an as cast, so a hook that is not a StandardReports makes it
            // null and this subscription throws.
            TypedPLMDBHook.Progress.ShowProgress += new EventHandler<EventArgs>(PLMDB_ShowProgress);
            TypedPLMDBHook.Progress.CloseProgress += new EventHandler<EventArgs>(PLMDB_CloseProgress);
        }
        internal StandardReports TypedPLMDBHook
        {
            get
            {
                return m_oHook as StandardReports;
            }
        }
        private bool DoDataBindings()
        {
            try
            {
                ((ReportsProgressForm)Gui).DoDataBindings((StandardReports)this.PLMDBHook);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void PLMDB_ShowProgress(object sender, EventArgs e)
        {
            try
            {
                // The form is shown first and its binding is attached afterwards.
                this.ShowControl();
                this.DoDataBindings();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void PLMDB_CloseProgress(object sender, EventArgs e)
        {
            try
            {
                Gui.Close();
                Gui.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override string GetControlPrefix(Control control)
        {
            // MarqueeProgressBarControl derives from ProgressBarBaseControl, so the form's
            // progress bar gets the PRG prefix, while all other controls fall back to the base
            // rule.
            if (control is DevExpress.XtraEditors.ProgressBarBaseControl)
            {
                return "PRG";
            }
            else
            {
                return base.GetControlPrefix(control);
            }
        }
    }
}
