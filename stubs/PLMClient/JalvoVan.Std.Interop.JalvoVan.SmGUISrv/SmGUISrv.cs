// Stand-in for the PLM client (SmGUISrv COM server): its GUI services. There is no client window:
// each call records what it was asked and answers with what the host put in beforehand
// (credentials, database, dialog results, control data); a message with none put in is shown in a message box.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Interop.JalvoVan.SmGUISrv
{
    public enum LoginTypeEnum { smLoginTypeRegular = 0, smLoginTypeSilent = 1 }
    public enum ModalResultEnum { MrNone = 0, MrOK = 1, MrCancel = 2, MrYes = 6, MrNo = 7 }

    public interface ISmView { int ProductViewId { get; } }
    public interface ISmViewWindow { ISmView SmView { get; } }
    /// <summary>A view window of the client: what it shows, its state (1 minimized); closing takes it off the list it is in.</summary>
    public class SmViewClass : ISmView, ISmViewWindow
    {
        public int ProductViewId { get; set; }
        public ISmView SmView { get { return this; } }
        public string Caption;
        public int WindowState { get; set; }
        internal SmViewWindowsClass windows;
        public void Close() { if (windows != null) windows.Remove(this); windows = null; }
    }

    /// <summary>The client's open view windows (Count, Item(index)).</summary>
    public class SmViewWindowsClass : List<ISmViewWindow>
    {
        public SmViewClass Open(string caption) { SmViewClass v = new SmViewClass { Caption = caption, windows = this }; Add(v); return v; }
    }

    public interface ISmGUIStore
    {
        bool Login();
        void SelectDatabaseFromConfig(out string database, out string password);
        ModalResultEnum DisplayMessage(int messageType, int messageId, int buttons, int defaultButton, ISmVariantList buttonList, string message);
        ModalResultEnum DisplayMessage(int messageType, int messageId, int buttons, int defaultButton, ISmVariantList buttonList, SmStrings messageArguments);
        ModalResultEnum Demote(ISmObjects objects, SmRecordList customFieldsData, SmRecordList multiClassCustomFieldsData, bool showDialog);
        object GetMultiLanguageControlData(string context, ref string key, string language);
    }

    public interface ISmRawGUIStore
    {
        LoginTypeEnum LoginType { get; set; }
        void OpenHelp(SmSession session, int helpContext);
        void ProjectionMaintenance();
    }

    public class SmGUIStoreClass : ISmGUIStore, ISmRawGUIStore
    {
        internal SmGUIServicesClass services;
        public string UserName, Password, DatabaseAlias, DatabasePassword;
        /// <summary>The answers the dialogs give, in turn; once none is left, MrOK (Demote) or the user's (DisplayMessage).</summary>
        public readonly Queue<ModalResultEnum> DialogResults = new Queue<ModalResultEnum>();
        public readonly List<string> Messages = new List<string>();
        public readonly List<int> HelpContexts = new List<int>();
        public readonly List<ISmObjects> Demoted = new List<ISmObjects>();
        public readonly Dictionary<string, object> ControlData = new Dictionary<string, object>();
        public LoginTypeEnum LoginType { get; set; }

        /// <summary>Logs the session in with the credentials the host put in.</summary>
        public bool Login()
        {
            ISmSession s = services.Session;
            if (s == null) return false;
            if (s.Database == null) s.OpenDatabaseConnection(DatabaseAlias, DatabasePassword, false);
            return s.UserLogin(UserName, Password);
        }
        public void SelectDatabaseFromConfig(out string database, out string password) { database = DatabaseAlias; password = DatabasePassword; }
        ModalResultEnum Answer() { return DialogResults.Count > 0 ? DialogResults.Dequeue() : ModalResultEnum.MrOK; }
        /// <summary>
        /// Shows the message (type 0 error, 1 warning, else information) with the buttons asked for, a set of TDM_MsgDlgBtn
        /// (bit 0 Yes, bit 1 No; none: OK), and gives the button the user clicks (DialogResult and ModalResultEnum share the
        /// values); an answer put in goes first.
        /// </summary>
        public ModalResultEnum DisplayMessage(int messageType, int messageId, int buttons, int defaultButton, ISmVariantList buttonList, string message)
        {
            Messages.Add(message);
            if (DialogResults.Count > 0) return DialogResults.Dequeue();
            return (ModalResultEnum)MessageBox.Show(message, "", (buttons & 3) == 3 ? MessageBoxButtons.YesNo : MessageBoxButtons.OK,
                messageType == 0 ? MessageBoxIcon.Error : messageType == 1 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
        /// <summary>A message of the PLM message table: recorded as its id and arguments.</summary>
        public ModalResultEnum DisplayMessage(int messageType, int messageId, int buttons, int defaultButton, ISmVariantList buttonList, SmStrings messageArguments)
        {
            List<string> arguments = new List<string>();
            for (int i = 0; i < messageArguments.Count; i++) arguments.Add(messageArguments[i]);
            return DisplayMessage(messageType, messageId, buttons, defaultButton, buttonList, messageId + ": " + string.Join(", ", arguments.ToArray()));
        }
        public ModalResultEnum Demote(ISmObjects objects, SmRecordList customFieldsData, SmRecordList multiClassCustomFieldsData, bool showDialog)
        {
            ModalResultEnum r = showDialog ? Answer() : ModalResultEnum.MrOK;
            if (r == ModalResultEnum.MrOK) Demoted.Add(objects);
            return r;
        }
        public object GetMultiLanguageControlData(string context, ref string key, string language) { object v; return ControlData.TryGetValue(key, out v) ? v : null; }
        public void OpenHelp(SmSession session, int helpContext) { HelpContexts.Add(helpContext); }
        public void ProjectionMaintenance() { Messages.Add("ProjectionMaintenance"); }
    }

    [Guid("C2F4B3E1-3D99-11D2-BD22-00104B27975F")]
    public interface ISmGUIServices
    {
        ISmGUIStore GUIStore { get; }
        SmSession Session { get; }
        ISmViewWindow ActiveViewWindow { get; }
    }

    [ComImport, Guid("C2F4B3E1-3D99-11D2-BD22-00104B27975F"), CoClass(typeof(SmGUIServicesClass))]
    public interface SmGUIServices : ISmGUIServices { }

    public class SmGUIServicesClass : SmGUIServices
    {
        public SmGUIServicesClass() { Store = new SmGUIStoreClass { services = this }; }
        public SmGUIServicesClass(SmSession session) : this() { Session = session; }
        public SmGUIStoreClass Store;
        public ISmGUIStore GUIStore { get { return Store; } }
        public SmSession Session { get; set; }
        public ISmViewWindow ActiveViewWindow { get; set; }
        public SmViewWindowsClass SmViewWindows { get; } = new SmViewWindowsClass();
    }

    public interface ISmRawCommonDialogs { void OpenJalvoVanAbout(SmSession session); }

    public class SmCommonDialogsClass : ISmRawCommonDialogs
    {
        public int AboutShown { get; private set; }
        public void OpenJalvoVanAbout(SmSession session) { AboutShown++; }
    }

    [Guid("C2F4B3E2-3D99-11D2-BD22-00104B27975F")]
    public interface ISmCommonGUI { object Dialogs { get; } }

    [ComImport, Guid("C2F4B3E2-3D99-11D2-BD22-00104B27975F"), CoClass(typeof(SmCommonGUIClass))]
    public interface SmCommonGUI : ISmCommonGUI { }

    public class SmCommonGUIClass : SmCommonGUI
    {
        public object Dialogs { get; } = new SmCommonDialogsClass();
    }
}
