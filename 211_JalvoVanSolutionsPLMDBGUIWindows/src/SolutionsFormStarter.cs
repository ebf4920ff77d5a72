using System;
using System.Windows.Forms;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Solutions.PLMDB.GUI.Windows
{
    /// <summary>
    /// Runs a hook with its dialog: when the hook asks for its GUI, the form is captioned in the
    /// user's language and shown modally, and its answer goes back to the hook.
    /// </summary>
    public class SolutionsFormStarter
    {
        public const string NlsControlsNameSpace = "jalvovan.std.NLS.Controls.PLMDB";
        protected Hook m_oHook;
        readonly Form m_oGui;

        public SolutionsFormStarter(Form formToOpen, string sLanguageID)
        {
            m_oGui = formToOpen;
            LanguageID = sLanguageID;
        }

        public Form Gui { get { return m_oGui; } }
        public string LanguageID { get; set; }

        /// <summary>The hook the form is shown for.</summary>
        public Hook PLMDBHook
        {
            get { return m_oHook; }
            set { m_oHook = value; }
        }

        /// <summary>Runs the hook; while it runs, its dialog requests come to PLMDB_ShowGUI.</summary>
        protected virtual void Perform()
        {
            m_oHook.ShowGUI += PLMDB_ShowGUI;
            try { m_oHook.Perform(); }
            finally
            {
                m_oHook.ShowGUI -= PLMDB_ShowGUI;
                if (!m_oGui.IsDisposed) m_oGui.Dispose();
            }
        }

        protected virtual void PLMDB_ShowGUI(object sender, DialogEventArgs e)
        {
            SetNLSControlCaptions(m_oGui, LanguageID);
            e.Result = m_oGui.ShowDialog();
        }

        /// <summary>Shows the form without waiting (a progress window).</summary>
        public void ShowControl()
        {
            SetNLSControlCaptions(m_oGui, LanguageID);
            m_oGui.Show();
            Application.DoEvents();
        }

        /// <summary>Replaces each NLS key caption (the control's text) by its translation; keys without one stay.</summary>
        public virtual void SetNLSControlCaptions(Control formControl, string languaugeId)
        {
            SmTranslator oTranslator = new SmTranslator();
            if (!string.IsNullOrEmpty(formControl.Text))
                formControl.Text = oTranslator.GetCaption(GetControlPrefix(formControl), NlsControlsNameSpace, formControl.Text, formControl.Text, "Controls", languaugeId);
            foreach (Control oChild in formControl.Controls) SetNLSControlCaptions(oChild, languaugeId);
        }

        /// <summary>The NLS prefix of the control's kind.</summary>
        public virtual string GetControlPrefix(Control control)
        {
            if (control is Form) return "FRM";
            if (control is CheckBox || control is DevExpress.XtraEditors.CheckEdit) return "CHK";
            if (control is ButtonBase) return "BTN";
            if (control is DevExpress.XtraEditors.RadioGroup) return "RBT";
            if (control is Label || control is DevExpress.XtraEditors.LabelControl) return "LBL";
            return "CTL";
        }
    }
}
