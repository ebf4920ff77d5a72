/*
 * Sets up the add-in's Office menu and toolbar and holds helpers shared with the rest of the
 * add-in. ST_EnableMenu finds the add-in's popup menu by its tag and the toolbar by its name, then
 * reads their buttons by fixed position. It shows or hides them by the integration-active flag and
 * enables them by the document's lifecycle state, the session's permissions and the temp-directory
 * check. STOfficeShared holds the late-bound host application object and the menu key constants,
 * which ST_EnableMenu and the localization helpers depend on. The remaining helpers load button
 * icons, copy a bitmap to the clipboard, show error messages and look up multilingual captions
 * through the session's GUI services.
 */
using Microsoft.Office.Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace STExcelX
{
    [StandardModule]
    internal sealed partial class STMenu
    {
        /// <summary>
        /// When true, ST_EnableMenu skips the lifecycle query and uses state -2, which disables
        /// check-in, check-out, undo and notification.
        /// </summary>
        public static bool CalledFromClose;

        /// <summary>
        /// ANSI INI read with VB-style by-ref strings, so text the API writes into lpReturnedString
        /// flows back to the caller; that buffer must already hold at least nSize characters, and
        /// the return value is the count copied.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName, object lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDefault, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString, int nSize, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);

        /// <summary>
        /// Refreshes every add-in control from global state. Any exception skips the rest of the
        /// updates and is swallowed, but the Word template step at the end still runs.
        /// </summary>
        public static void ST_EnableMenu()
        {
            short objType = 0;
            int objId = 0;
            CommandBarButton ctlBtnActivate = null;
            CommandBarButton ctlbtnAlwaysactivate = null;
            CommandBarButton ctlBtnDeactivate = null;
            CommandBarButton ctlBtnI_NewUsingTemplate = null;
            CommandBarButton ctlBtnI_NewUsingTemplate2 = null;
            CommandBarButton ctlBtnI_NewUsingTemplate3 = null;
            CommandBarButton ctlBtnCheckIn = null;
            CommandBarButton ctlbtnECheckin = null;
            CommandBarButton ctlBtnCheckOut = null;
            CommandBarButton ctlBtnUndoCheckOut = null;
            CommandBarButton ctlBtnGetFromManagement = null;
            CommandBarButton ctlBtnSPProps = null;
            CommandBarButton ctlBtnChangeStatus = null;
            CommandBarButton ctlBtnChangeStatusS = null;
            CommandBarButton ctlBtnWhereUsed = null;
            CommandBarButton ctlBtnNotification = null;
            CommandBarButton ctlBtnProdBOM = null;
            CommandBarButton ctlBtnAbout = null;
            CommandBarButton ctlBtnMore2 = null;
            CommandBarButton ctlBtnErrorReport = null;
            CommandBarPopup cbrJalvoVan;
            CommandBarPopup ctlMnu_I = null;
            CommandBarPopup ctlMnu_P = null;
            CommandBarPopup ctlMnu_P2 = null;
            CommandBarButton ctlBtnVault;
            CommandBarButton ctlBtnActivate_TB = null;
            CommandBarButton ctlBtnCheckIn_TB = null;
            CommandBarButton ctlBtnCheckOut_TB = null;
            CommandBarButton ctlBtnUndoCheckOut_TB = null;
            CommandBarPopup cbrTB;
            CommandBar cbrTB_TB;
            bool integrationActive;
            short state;
            bool safeProps;
            bool safeBom;
            bool safeWhereUsed;
            bool safeLifeCycle;
            bool safeLifeCycleS;
            int menuId;

            try
            {
                CommandBarControls menuControls = (CommandBarControls)((dynamic)STOfficeShared.gobjAppInstance).CommandBars.ActiveMenuBar.Controls;
                // The top-level menu control whose Id is 30010 is found by linear search; if none
                // matches, ControlById returns null and the next line throws into the catch.
                menuId = 30010;
                cbrJalvoVan = (CommandBarPopup)ControlById(menuControls, ref menuId);
                // Office control collections are 1-based, so Controls[Count] is the last item of
                // that popup, taken as the vault button.
                ctlBtnVault = (CommandBarButton)cbrJalvoVan.Controls[cbrJalvoVan.Controls.Count];
                // The tag searched here equals STOfficeShared.CTL_KEY, so the popup must have been
                // created with that tag.
                cbrTB = (CommandBarPopup)((dynamic)STOfficeShared.gobjAppInstance).CommandBars.FindControl(
                    Type: MsoControlType.msoControlPopup, Tag: "mniJalvoVan");

                if (cbrTB != null)
                {
                    //JalvoVan Menu
                    ctlBtnActivate = (CommandBarButton)cbrTB.Controls[1];
                    // Items are read by fixed 1-based position: activate, deactivate,
                    // always-activate, the template submenu, then check-in items and so on.
                    // Inserting a menu item shifts every later index, so the casts fail or pick
                    // the wrong button.
                    ctlBtnDeactivate = (CommandBarButton)cbrTB.Controls[2];
                    ctlbtnAlwaysactivate = (CommandBarButton)cbrTB.Controls[3];
                    // Position 4 must be a popup holding the three template buttons; a plain
                    // button there makes the cast throw.
                    ctlMnu_I = (CommandBarPopup)cbrTB.Controls[4];
                    if (ctlMnu_I != null)
                    {
                        ctlBtnI_NewUsingTemplate = (CommandBarButton)ctlMnu_I.Controls[1];
                        ctlBtnI_NewUsingTemplate2 = (CommandBarButton)ctlMnu_I.Controls[2];
                        ctlBtnI_NewUsingTemplate3 = (CommandBarButton)ctlMnu_I.Controls[3];
                    }
                    ctlBtnCheckIn = (CommandBarButton)cbrTB.Controls[5];
                    ctlbtnECheckin = (CommandBarButton)cbrTB.Controls[6];
                    ctlBtnCheckOut = (CommandBarButton)cbrTB.Controls[7];
                    ctlBtnUndoCheckOut = (CommandBarButton)cbrTB.Controls[8];
                    ctlBtnGetFromManagement = (CommandBarButton)cbrTB.Controls[9];
                    ctlMnu_P = (CommandBarPopup)cbrTB.Controls[10];
                    if (ctlMnu_P != null)
                    {
                        ctlBtnSPProps = (CommandBarButton)ctlMnu_P.Controls[1];
                        ctlBtnProdBOM = (CommandBarButton)ctlMnu_P.Controls[2];
                        ctlBtnWhereUsed = (CommandBarButton)ctlMnu_P.Controls[3];
                        ctlBtnChangeStatus = (CommandBarButton)ctlMnu_P.Controls[4];
                        ctlBtnChangeStatusS = (CommandBarButton)ctlMnu_P.Controls[5];
                    }
                    ctlBtnNotification = (CommandBarButton)cbrTB.Controls[11];
                    ctlMnu_P2 = (CommandBarPopup)cbrTB.Controls[12];
                    if (ctlMnu_P2 != null)
                    {
                        ctlBtnErrorReport = (CommandBarButton)ctlMnu_P2.Controls[1];
                        ctlBtnMore2 = (CommandBarButton)ctlMnu_P2.Controls[2];
                        ctlBtnAbout = (CommandBarButton)ctlMnu_P2.Controls[3];
                    }
                }

                // The toolbar name equals CTL_KEY_TOOLBAR, and its first four buttons mirror
                // activate, check-in, check-out and undo check-out.
                cbrTB_TB = (CommandBar)((dynamic)STOfficeShared.gobjAppInstance).CommandBars["JalvoVanToolbar"];

                if (cbrTB_TB != null)
                {
                    ctlBtnActivate_TB = (CommandBarButton)cbrTB_TB.Controls[1];
                    ctlBtnCheckIn_TB = (CommandBarButton)cbrTB_TB.Controls[2];
                    ctlBtnCheckOut_TB = (CommandBarButton)cbrTB_TB.Controls[3];
                    ctlBtnUndoCheckOut_TB = (CommandBarButton)cbrTB_TB.Controls[4];
                }

                // Only the two activation buttons are localized here, before any visibility
                // changes.
                ST_LocalizeFromIni(ref ctlBtnActivate, "ST_Activate");
                ST_LocalizeFromIni(ref ctlbtnAlwaysactivate, "ST_AlwaysActivate");

                integrationActive = STGlobalVars.gST_IntegrationActive;

                // Integration-dependent items are visible only when integration is active.
                // Example: when it is active, Activate stays visible but disabled and Deactivate
                // appears; when it is inactive, only Activate and Always-activate show.
                cbrTB.Visible = true;
                ctlMnu_I.Visible = integrationActive;
                ctlMnu_P.Visible = integrationActive;
                ctlMnu_P2.Visible = integrationActive;

                ctlBtnActivate.Visible = true;
                ctlBtnActivate.Enabled = !integrationActive;
                ctlBtnDeactivate.Visible = integrationActive;
                ctlbtnAlwaysactivate.Visible = true;
                ctlBtnI_NewUsingTemplate.Visible = integrationActive;
                ctlBtnI_NewUsingTemplate2.Visible = integrationActive;
                ctlBtnI_NewUsingTemplate3.Visible = integrationActive;
                ctlBtnCheckIn.Visible = integrationActive;
                ctlbtnECheckin.Visible = integrationActive;
                ctlBtnCheckOut.Visible = integrationActive;
                ctlBtnUndoCheckOut.Visible = integrationActive;
                ctlBtnGetFromManagement.Visible = integrationActive;
                ctlBtnSPProps.Visible = integrationActive;
                ctlBtnProdBOM.Visible = integrationActive;
                ctlBtnWhereUsed.Visible = integrationActive;
                ctlBtnChangeStatus.Visible = integrationActive;
                ctlBtnChangeStatusS.Visible = integrationActive;
                ctlBtnNotification.Visible = integrationActive;
                ctlBtnErrorReport.Visible = integrationActive;
                ctlBtnMore2.Visible = integrationActive;
                ctlBtnAbout.Visible = integrationActive;
                cbrTB_TB.Visible = integrationActive;
                ctlBtnVault.Visible = integrationActive;

                // The toggle's pressed look mirrors the stored always-activate setting.
                if (STGlobalVars.gST_AlwaysActivateState)
                    ctlbtnAlwaysactivate.State = MsoButtonState.msoButtonDown;
                else
                    ctlbtnAlwaysactivate.State = MsoButtonState.msoButtonUp;

                // Enablement is recalculated only when integration is active; otherwise the hidden
                // controls keep whatever Enabled values they had.
                if (STGlobalVars.gST_IntegrationActive)
                {
                    // The property and lifecycle buttons start disabled, and the state branches
                    // below re-enable only the ones that fit.
                    ctlBtnSPProps.Enabled = false;
                    ctlBtnProdBOM.Enabled = false;
                    ctlBtnWhereUsed.Enabled = false;
                    ctlBtnChangeStatus.Enabled = false;
                    ctlBtnChangeStatusS.Enabled = false;

                    if (CalledFromClose)
                        state = -2;
                    else
                        state = STLifeCycle.ST_GetState();

                    bool checkInEnabled;

                    // Any negative state (-1 or -2) disables all three check-in controls; state 0
                    // or higher enables them.
                    if (state < 0)
                        checkInEnabled = false;
                    else
                        checkInEnabled = true;

                    ctlBtnCheckIn.Enabled = checkInEnabled;
                    ctlbtnECheckin.Enabled = checkInEnabled;
                    ctlBtnCheckIn_TB.Enabled = checkInEnabled;

                    // When FindSmObject returns 0 it fills objId and objType, and the session's
                    // security is asked about operation ids 5 to 9 for that object. Otherwise all
                    // five permissions default to true.
                    if (STGlobalVars.FindSmObject(ref objId, ref objType) == 0)
                    {
                        safeProps = Conversions.ToBoolean((object)((dynamic)STGlobalVars.goSmSes).SmSecurity.IsOperationAllowedById(5, ref objType, ref objId));
                        safeBom = Conversions.ToBoolean((object)((dynamic)STGlobalVars.goSmSes).SmSecurity.IsOperationAllowedById(6, ref objType, ref objId));
                        safeWhereUsed = Conversions.ToBoolean((object)((dynamic)STGlobalVars.goSmSes).SmSecurity.IsOperationAllowedById(7, ref objType, ref objId));
                        safeLifeCycle = Conversions.ToBoolean((object)((dynamic)STGlobalVars.goSmSes).SmSecurity.IsOperationAllowedById(8, ref objType, ref objId));
                        safeLifeCycleS = Conversions.ToBoolean((object)((dynamic)STGlobalVars.goSmSes).SmSecurity.IsOperationAllowedById(9, ref objType, ref objId));
                    }
                    else
                    {
                        safeProps = true;
                        safeBom = true;
                        safeWhereUsed = true;
                        safeLifeCycle = true;
                        safeLifeCycleS = true;
                    }

                    // Example: state 1 disables check-out, enables undo, and sets Properties and
                    // Where-used from permissions while BOM stays disabled; state 3 instead
                    // enables the two change-status buttons. A state outside -2 to 4 leaves
                    // check-out, undo and notification as they were.
                    if (state == -2)
                    {
                        ctlBtnCheckOut.Enabled = false;
                        ctlBtnUndoCheckOut.Enabled = false;
                        ctlBtnCheckOut_TB.Enabled = false;
                        ctlBtnNotification.Enabled = false;
                    }
                    else if (state == -1)
                    {
                        ctlBtnCheckOut.Enabled = true;
                        ctlBtnUndoCheckOut.Enabled = true;
                        ctlBtnCheckOut_TB.Enabled = true;
                        ctlBtnNotification.Enabled = false;
                        ctlBtnProdBOM.Enabled = safeBom;
                        ctlBtnWhereUsed.Enabled = safeWhereUsed;
                    }
                    else if (state == 0 || state == 2)
                    {
                        ctlBtnCheckOut.Enabled = true;
                        ctlBtnUndoCheckOut.Enabled = true;
                        ctlBtnCheckOut_TB.Enabled = true;
                        ctlBtnNotification.Enabled = true;
                        ctlBtnProdBOM.Enabled = safeBom;
                        ctlBtnWhereUsed.Enabled = safeWhereUsed;
                    }
                    else if (state == 1 || state == 3)
                    {
                        ctlBtnCheckOut.Enabled = false;
                        ctlBtnUndoCheckOut.Enabled = true;
                        ctlBtnCheckOut_TB.Enabled = false;
                        ctlBtnNotification.Enabled = false;

                        if (state == 1)
                        {
                            ctlBtnSPProps.Enabled = safeProps;
                            ctlBtnWhereUsed.Enabled = safeWhereUsed;
                        }
                        else
                        {
                            ctlBtnChangeStatus.Enabled = safeLifeCycle;
                            ctlBtnChangeStatusS.Enabled = safeLifeCycleS;
                        }
                    }
                    else if (state == 4)
                    {
                        ctlBtnCheckOut.Enabled = false;
                        ctlBtnUndoCheckOut.Enabled = true;
                        ctlBtnCheckOut_TB.Enabled = false;
                        ctlBtnNotification.Enabled = false;
                    }

                    // A true result overrides the state table, disabling notification, check-out
                    // and every property and lifecycle button. Check-in and undo check-out keep
                    // their values.
                    if (STGlobalVars.CheckTempDir())
                    {
                        ctlBtnNotification.Enabled = false;
                        ctlBtnCheckOut.Enabled = false;
                        ctlBtnSPProps.Enabled = false;
                        ctlBtnProdBOM.Enabled = false;
                        ctlBtnWhereUsed.Enabled = false;
                        ctlBtnChangeStatus.Enabled = false;
                        ctlBtnChangeStatusS.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is recorded and cleared at once, so failures are silent and the
                // controls after the failing line keep their old settings.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            // In Word the menu edits touch the Normal template; marking it saved stops Word from
            // treating them as unsaved changes.
            if (Operators.CompareString(STGlobalVars.ApplicationName, "Microsoft Word", false) == 0)
            {
                ((dynamic)STOfficeShared.gobjAppInstance).NormalTemplate.Saved = true;
            }
        }

        /// <summary>
        /// Uses the control's Tag as the lookup key and its current caption and tooltip as
        /// defaults. If the lookup finds nothing or fails, the original text is written back
        /// unchanged.
        /// </summary>
        public static void ST_LocalizeControl(ref CommandBarControl Ctrl)
        {
            CommandBarControl control = Ctrl;
            string caption = control.Caption;
            string hint = control.TooltipText;
            string key = control.Tag;
            STOfficeShared.ST_GetMultiLangCaption(key, ref caption, ref hint);
            control.Caption = caption;
            control.TooltipText = hint;
        }

        /// <summary>
        /// Builds the key by dropping the caption's first two characters and adding "mni". Example:
        /// caption "tbCheckIn" (length 9) gives Right(…, 7) = "CheckIn", so the key is
        /// "mniCheckIn". The looked-up caption becomes the tooltip and the hint is discarded. A
        /// caption shorter than two characters gives a negative length, and Strings.Right throws.
        /// </summary>
        public static void ST_LocalizeToolbarControl(ref CommandBarButton Ctrl)
        {
            CommandBarButton button = Ctrl;
            string hint = "";
            string caption = button.TooltipText;
            string key = "mni" + Strings.Right(button.Caption, checked(Strings.Len(button.Caption) - 2));
            STOfficeShared.ST_GetMultiLangCaption(key, ref caption, ref hint);
            button.TooltipText = caption;
        }

        /// <summary>
        /// Linear search through the 1-based collection that returns the first control with a
        /// matching Id, or null. The checked short cast throws if the collection holds more than
        /// 32767 controls; id is passed by reference but never changed.
        /// </summary>
        public static CommandBarControl ControlById(CommandBarControls ctrls, ref int id)
        {
            short count = checked((short)ctrls.Count);
            for (short index = 1; index <= count; index = checked((short)(index + 1)))
            {
                if (ctrls[index].Id == id)
                    return ctrls[index];
            }
            return null;
        }
    }

    [StandardModule]
    internal sealed partial class STOfficeShared
    {
        /// <summary>
        /// Late-bound host application object; every menu and toolbar access above goes through it
        /// with dynamic calls.
        /// </summary>
        public static object gobjAppInstance;
        public static object ActiveDoc;
        private const string PROG_ID_START = "!<";
        public const string PROG_ID_END = ">";
        /// <summary>
        /// In an Office caption, the ampersand marks the next letter as the keyboard accelerator.
        /// </summary>
        public const string CBR_MENU_NAME = "&JalvoVan";
        public const string CTL_CAPTION = "JalvoVan";
        public const string CTL_KEY = "mniJalvoVan";
        public const string CTL_KEY_TOOLBAR = "JalvoVanToolbar";

        /// <summary>
        /// Dir with the Normal attribute returns an empty string when no matching file exists, so
        /// false means the bitmap was not found and the clipboard is untouched.
        /// </summary>
        public static bool S_CopyBmpToClipboard(string BmpFileName)
        {
            string path = STGlobalFunc.GetJalvoVanHomeDir() + "\\MsOffice\\" + BmpFileName;
            string found = FileSystem.Dir(path, FileAttribute.Normal);
            if (Strings.Len(found) == 0)
                return false;
            Clipboard.SetDataObject(Image.FromFile(path));
            return true;
        }

        /// <summary>
        /// The message is built from the global Err object via Information.Err(), together with the
        /// executing assembly's name, and is shown in an OK-only box.
        /// </summary>
        public static void AddInErr(ref ErrObject errX)
        {
            string message = "An error occurred in the COM add-in named '"
                + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name
                + "'.\r\nError #:"
                + Conversions.ToString(Information.Err().Number)
                + "\r\n"
                + Information.Err().Description;
            Interaction.MsgBox(message, MsgBoxStyle.OkOnly, "Error!");
        }

        public static void PutIconOnButton(CommandBarButton ctlBtnAddIn, string BmpFileName)
        {
            // The icon path is built from the home directory, and a missing file
            // throws.
            Image image = Image.FromFile(STGlobalFunc.GetJalvoVanHomeDir() + "\\MsOffice\\" + BmpFileName);
            // CommandBarButton.Picture takes an OLE IPictureDisp, so the GDI+ image must be
            // converted before it is assigned.
            stdole.IPictureDisp picture = ImageConverter.ImageToIPicDisp(image);
            ctlBtnAddIn.Picture = picture;
        }

        /// <summary>
        /// Replaces Caption and Hint with the multilingual text for Key, but only while integration
        /// is active and the GUI store returns data. Otherwise the caller's values stay as passed
        /// in.
        /// </summary>
        public static void ST_GetMultiLangCaption(string Key, ref string Caption, ref string Hint)
        {
            // Clears any pending VB error first, so a leftover error from earlier code is not
            // reported with this call.
            ProjectData.ClearProjectError();
            try
            {
                if (STGlobalVars.gST_IntegrationActive)
                {
                    object guiServices = ((dynamic)STGlobalVars.goSmSes).GetService("SmGUISrv.SmGuiServices");
                    // Key is passed by reference to the GUI store, so the store may write a new
                    // value back into it.
                    object controlData = ((dynamic)guiServices).GUIStore.GetMultiLanguageControlData("", ref Key, "");
                    if (controlData != null)
                    {
                        Caption = Conversions.ToString((object)((dynamic)controlData).Caption);
                        Hint = Conversions.ToString((object)((dynamic)controlData).Hint);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the service lookup is swallowed. Caption may already have been
                // replaced if only the Hint read failed.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }
    }
}
