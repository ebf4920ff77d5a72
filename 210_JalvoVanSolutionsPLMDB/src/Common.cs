// Common pieces of the PLMDB solutions: dialog arguments, messages, the lists the report forms
// check, the names of the admin-setting fields and the constants the reports share.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Solutions.PLMDB
{
    /// <summary>What the dialog a hook shows answered.</summary>
    public class DialogEventArgs : EventArgs
    {
        public DialogEventArgs(DialogResult eResult) { Result = eResult; }
        public DialogResult Result { get; set; }
    }

    /// <summary>A failure the hook reports in its own words.</summary>
    public class CommonException : Exception
    {
        public CommonException() { }
        public CommonException(string sMessage) : base(sMessage) { }
    }

    /// <summary>The kinds of messages the PLM client shows.</summary>
    public enum PLMDB_MsgDlgDegree { PLMDB_MSGDLG_ERROR = 0, PLMDB_MSGDLG_WARNING = 1, PLMDB_MSGDLG_INFORMATION = 2 }

    public class Utils
    {
        /// <summary>string.Format that leaves the text as it is when it holds no valid place holders.</summary>
        public static string FormatString(string sFormat, params object[] arrParameters)
        {
            try { return string.Format(sFormat, arrParameters); }
            catch (FormatException) { return sFormat; }
        }

        /// <summary>Shows the error to the user through the PLM client's message dialog.</summary>
        public static void DisplayError(ISmSession smSession, Exception oException)
        {
            DisplayMessage(smSession, oException.Message, PLMDB_MsgDlgDegree.PLMDB_MSGDLG_ERROR);
        }

        public static void DisplayMessage(ISmSession smSession, string sMessage, PLMDB_MsgDlgDegree eDegree)
        {
            ISmGUIServices smGUIServices = smSession == null ? null : smSession.GetService("SmGUISrv.SmGUIServices") as ISmGUIServices;
            if (smGUIServices != null)
                smGUIServices.GUIStore.DisplayMessage((int)eDegree, 0, 0, 0, null, sMessage);
            else
                MessageBox.Show(sMessage, "PLMDB", MessageBoxButtons.OK,
                    eDegree == PLMDB_MsgDlgDegree.PLMDB_MSGDLG_ERROR ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }
    }

    /// <summary>The check state of a check box bound to a tri-state value.</summary>
    public class CheckEditState
    {
        public CheckEditState() { }
        public CheckState State { get; set; }
    }

    /// <summary>An entry the user checks; a change of Checked is told to the bound controls.</summary>
    public class CheckedInfo : INotifyPropertyChanged
    {
        bool m_bChecked = true;
        public event PropertyChangedEventHandler PropertyChanged;
        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                if (value == m_bChecked) return;
                m_bChecked = value;
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs("Checked"));
            }
        }
    }

    /// <summary>A lifecycle state the user can check.</summary>
    public class StateInfo : CheckedInfo
    {
        readonly ISmObject m_smStateObject;
        public StateInfo(ISmObject smStateObject) { m_smStateObject = smStateObject; }
        public ISmObject SmObject { get { return m_smStateObject; } }
        public int Id { get { return m_smStateObject.ObjectId; } }
        public string Name { get { return m_smStateObject.Data.get_ValueAsString("TDM_NAME"); } }
        public string Description
        {
            get
            {
                string sDescription = m_smStateObject.Data.Headers.HeaderExists("TDM_DESCRIPTION") ? m_smStateObject.Data.get_ValueAsString("TDM_DESCRIPTION") : null;
                return string.IsNullOrEmpty(sDescription) ? Name : sDescription;
            }
        }
    }

    /// <summary>A look-up value (reason, status) the user can check.</summary>
    public class LookUpInfo : CheckedInfo
    {
        readonly ISmLookUpObject m_smLookUpObject;
        public LookUpInfo(ISmLookUpObject smLookUpObject) { m_smLookUpObject = smLookUpObject; }
        public int Id { get { return m_smLookUpObject.Id; } }
        public string Name { get { return m_smLookUpObject.Name; } }
        public string Description { get { return m_smLookUpObject.Name; } }
    }
}

namespace JalvoVan.Solutions.PLMDB.Constants
{
    public class PLMDBConstants
    {
        public class Classes { }
        public class Messages { }
        public class CreateECRFolders { }
        public class MapFlowAttributes { }
    }
}
