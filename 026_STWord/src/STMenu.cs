/*
 * Sets the visibility, enabled state and toggle state of the add-in's Office menu and toolbar
 * controls. The inputs are global integration flags, the active document's lifecycle state and the
 * current user's operation permissions. ST_EnableMenu finds the menu popup by tag and the toolbar
 * by name, then takes their child controls by fixed position. It applies the rules and finally
 * marks the Normal template as saved when the host is Word. ControlById finds a control by its Id.
 * The two localize helpers replace captions and tooltips with text from
 * STOfficeShared.ST_GetMultiLangCaption. CalledFromClose is static state read by ST_EnableMenu.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace STWord
{
    internal static partial class STMenu {
    /// <summary>
    /// When true, ST_EnableMenu skips STLifeCycle.ST_GetState and uses state -2. That disables
    /// Edit, Delete, the view item, Search, Close, toolsst and CAD, and leaves every workflow
    /// button off.
    /// </summary>
    public static bool CalledFromClose;

    /// <summary>
    /// Win32 GetPrivateProfileStringA reads a value from an INI file. VBByRefStr marshaling passes
    /// each string by reference, so text the API writes into lpReturnedString comes back in the
    /// caller's string. The return value is the number of characters copied. lpKeyName is typed
    /// object so that null can be passed.
    /// </summary>
    [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U4)]
    public static extern int GetPrivateProfileString
    ([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName,
        object lpKeyName,
        [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDefault,
        [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString,
        [MarshalAs(UnmanagedType.U4)] int nSize,
        [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);

    /// <summary>
    /// Reads the live controls from the host's CommandBars on every call and rebuilds their state
    /// from the globals, so it can be called again whenever the state may have changed. Any
    /// exception inside the try ends the updates silently at that point, leaving later controls as
    /// they were.
    /// </summary>
    public static void ST_EnableMenu()
    {
        // FindSmObject fills these two by reference. They are then passed to each permission check
        // and refreshed from its copied-back arguments.
        short AccessTypeXl = 0;
        int OperationId = 0;
        CommandBarButton STActivate = null, STToolsActivate = null, STAlwaysActivate = null;
        CommandBarButton STEdit = null, STChange = null, STSearch = null, STClose = null, STOpen = null, STRelease = null, STDelete = null;
        CommandBarButton STAval = null, STApproved = null, STRevise = null;
        CommandBarButton STBom = null, STLink = null, STCAD = null, STPartInfo = null;
        CommandBarButton STHelp = null, STRoutes = null;
        CommandBarButton toolsst = null, toolssubmit = null;
        CommandBarButton STNewSM = null;
        CommandBarButton itmAcquire = null, itmView = null;
        CommandBarPopup STNew = null, STNetMeeting = null, STWorkflow = null;

        try
        {
            // The chain CommandBars.ActiveMenuBar.Controls is resolved at run time through
            // NewLateBinding, because gobjAppInstance is used without a compile-time Office type.
            CommandBarControls STControls = (CommandBarControls)NewLateBinding.LateGet(
                NewLateBinding.LateGet(
                    NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "CommandBars", new object[] { }, null, null, null),
                    null, "ActiveMenuBar", new object[] { }, null, null, null),
                null, "Controls", new object[] { }, null, null, null);

            int id = 30010;
            // The top-level popup is located by control Id. The id goes by reference because
            // ControlById takes it that way.
            CommandBarPopup STMenu = (CommandBarPopup)ControlById(STControls, ref id);

            // Office control collections are 1-based, so indexing by Count yields the popup's last
            // control. Its visibility follows the integration flag further down.
            CommandBarButton STHelp_2 = (CommandBarButton)STMenu.Controls[STMenu.Controls.Count];

            // FindControl is called with named arguments Type and Tag. If no popup carries that
            // tag it returns null, and the child lookups are skipped.
            CommandBarPopup ctrl = (CommandBarPopup)NewLateBinding.LateGet(
                NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "CommandBars", new object[] { }, null, null, null),
                null, "FindControl",
                new object[] { MsoControlType.msoControlPopup, "mniJalvoVan" },
                new string[] { "Type", "Tag" }, null, null);
            if (ctrl != null)
            {
                // Children are read by fixed 1-based position. If the menu's items were reordered,
                // these variables would point at the wrong controls. A cast fails when a popup
                // sits where a button is expected, and that ends the method through the catch.
                STActivate = (CommandBarButton)ctrl.Controls[1];
                STToolsActivate = (CommandBarButton)ctrl.Controls[2];
                STAlwaysActivate = (CommandBarButton)ctrl.Controls[3];
                STNew = (CommandBarPopup)(ctrl.Controls[4]);
                if (STNew != null)
                {
                    STApproved = (CommandBarButton)STNew.Controls[1];
                    STRevise = (CommandBarButton)STNew.Controls[2];
                    STNewSM = (CommandBarButton)STNew.Controls[3];
                }
                STEdit = (CommandBarButton)(ctrl.Controls[5]);
                STDelete = (CommandBarButton)ctrl.Controls[6];
                STSearch = (CommandBarButton)ctrl.Controls[7];
                STClose = (CommandBarButton)ctrl.Controls[8];
                STOpen = (CommandBarButton)ctrl.Controls[9];
                STWorkflow = (CommandBarPopup)ctrl.Controls[10];
                if (STWorkflow != null)
                {
                    STAval = (CommandBarButton)STWorkflow.Controls[1];
                    STChange = (CommandBarButton)STWorkflow.Controls[2];
                    STRelease = (CommandBarButton)STWorkflow.Controls[3];
                    STBom = (CommandBarButton)STWorkflow.Controls[4];
                    STLink = (CommandBarButton)STWorkflow.Controls[5];
                }
                STCAD = (CommandBarButton)(ctrl.Controls[11]);
                STNetMeeting = (CommandBarPopup)ctrl.Controls[12];
                if (STNetMeeting != null)
                {
                    STHelp = (CommandBarButton)STNetMeeting.Controls[1];
                    STPartInfo = (CommandBarButton)STNetMeeting.Controls[2];
                    STRoutes = (CommandBarButton)STNetMeeting.Controls[3];
                }
            }

            // Tools menu on the JalvoVan toolbar
            CommandBar STToolbar = (CommandBar)NewLateBinding.LateGet(
                STOfficeShared.gobjAppInstance, null, "CommandBars",
                new object[] { "JalvoVanToolbar" }, null, null, null);
            // The toolbar is fetched by name, and its first four controls are taken by position:
            // acquire, view, toolsst and submit.
            if (STToolbar != null)
            {
                itmAcquire = (CommandBarButton)STToolbar.Controls[1];
                itmView = (CommandBarButton)STToolbar.Controls[2];
                toolsst = (CommandBarButton)STToolbar.Controls[3];
                toolssubmit = (CommandBarButton)STToolbar.Controls[4];
            }


            // These two buttons are localized before the visibility rules run. They are the ones
            // shown even when integration is off.
            ST_LocalizeFromIni(ref STActivate, "ST_Activate");
            ST_LocalizeFromIni(ref STAlwaysActivate, "ST_AlwaysActivate");


            bool toolsBoolean;
            // One flag drives visibility. When integration is off, only the popup, Activate
            // (enabled) and AlwaysActivate stay visible. When it is on, every listed control is
            // shown and Activate is greyed out.
            toolsBoolean = STGlobalVars.gST_IntegrationActive;
            ctrl.Visible = true;
            STNew.Visible = toolsBoolean;
            STWorkflow.Visible = toolsBoolean;
            STNetMeeting.Visible = toolsBoolean;

            STActivate.Visible = true;
            STActivate.Enabled = ! toolsBoolean;
            STToolsActivate.Visible = toolsBoolean;
            STAlwaysActivate.Visible = true;

            STApproved.Visible = toolsBoolean;
            STRevise.Visible = toolsBoolean;
            STNewSM.Visible = toolsBoolean;
            STEdit.Visible = toolsBoolean;
            STDelete.Visible = toolsBoolean;
            STSearch.Visible = toolsBoolean;
            STClose.Visible = toolsBoolean;
            STOpen.Visible = toolsBoolean;

            STAval.Visible = toolsBoolean;
            STChange.Visible = toolsBoolean;
            STRelease.Visible = toolsBoolean;
            STBom.Visible = toolsBoolean;
            STLink.Visible = toolsBoolean;

            STCAD.Visible = toolsBoolean;

            STHelp.Visible = toolsBoolean;
            STPartInfo.Visible = toolsBoolean;
            STRoutes.Visible = toolsBoolean;

            STToolbar.Visible = toolsBoolean;
            STHelp_2.Visible = toolsBoolean;

            // The AlwaysActivate button acts as a toggle: it is shown pressed while
            // gST_AlwaysActivateState is true and released otherwise.
            if (STGlobalVars.gST_AlwaysActivateState)
                STAlwaysActivate.State = MsoButtonState.msoButtonDown;
            else
                STAlwaysActivate.State = MsoButtonState.msoButtonUp;

            if (STGlobalVars.gST_IntegrationActive)
            {
                // All five workflow buttons start disabled. The state table below enables only the
                // ones its branch names, so any state or branch that does not mention a button
                // leaves it off.
                STAval.Enabled = false;
                STChange.Enabled = false;
                STRelease.Enabled = false;
                STBom.Enabled = false;
                STLink.Enabled = false;

                // In this code a negative state stands for a document with no usable object behind
                // it, and -2 is forced while closing.
                short documentState = CalledFromClose ? (short)-2 : STLifeCycle.ST_GetState();

                bool editCommandsEnabled;
                // Edit, Delete and the toolbar view item are enabled only for a state of zero or
                // more.
                if (documentState < 0)
                    editCommandsEnabled = false;
                else
                    editCommandsEnabled = true;
                STEdit.Enabled = editCommandsEnabled;
                STDelete.Enabled = editCommandsEnabled;
                itmView.Enabled = editCommandsEnabled;

                bool STViewState, STCreateState, STChangeState, STReleaseState, STActionsState;

                // Check object operation permissions for current user
                if (STGlobalVars.FindSmObject(ref OperationId, ref AccessTypeXl) == 0)
                {
                    // The first argument selects the operation checked, 5 through 9, one per call.
                    // The other two arguments are the values found by FindSmObject.
                    object[] Args = {
                                5,
                                AccessTypeXl,
                                OperationId};
                    // CopyBack marks which arguments the late-bound call may pass by reference.
                    // Afterwards, a true entry means the callee may have written a new value into
                    // Args, so it is copied back into the locals before the next check uses them.
                    bool[] CopyBack = { false, true, true };

                    STViewState = Conversions.ToBoolean(
                        NewLateBinding.LateGet(
                            NewLateBinding.LateGet(STGlobalVars.goSmSes, null, "SmSecurity", new object[] { }, null, null, null),
                            null,
                            "IsOperationAllowedById",
                            Args,
                            null, null,
                            CopyBack));

                    if (CopyBack[1] == true) AccessTypeXl = (short)Conversions.ChangeType(Args[1], typeof(short));
                    if (CopyBack[2] == true) OperationId = (int)Conversions.ChangeType(Args[2], typeof(int));

                    // Each later check builds fresh Args and CopyBack arrays inline, so values
                    // from the previous call cannot leak into its flags.
                    STCreateState = Conversions.ToBoolean(
                        NewLateBinding.LateGet(
                            NewLateBinding.LateGet(STGlobalVars.goSmSes, null, "SmSecurity", new object[] { }, null, null, null),
                            null,
                            "IsOperationAllowedById",
                            Args = new object[] {
                                6,
                                AccessTypeXl,
                                OperationId},
                            null, null,
                            CopyBack = new bool[] { false, true, true }));

                    if (CopyBack[1] == true) AccessTypeXl = (short)Conversions.ChangeType(Args[1], typeof(short));
                    if (CopyBack[2] == true) OperationId = (int)Conversions.ChangeType(Args[2], typeof(int));

                    STChangeState = Conversions.ToBoolean(
                        NewLateBinding.LateGet(
                            NewLateBinding.LateGet(STGlobalVars.goSmSes, null, "SmSecurity", new object[] { }, null, null, null),
                            null,
                            "IsOperationAllowedById",
                            Args = new object[] {
                                7,
                                AccessTypeXl,
                                OperationId},
                            null, null,
                            CopyBack = new bool[] { false, true, true }));

                    if (CopyBack[1] == true) AccessTypeXl = (short)Conversions.ChangeType(Args[1], typeof(short));
                    if (CopyBack[2] == true) OperationId = (int)Conversions.ChangeType(Args[2], typeof(int));

                    STReleaseState = Conversions.ToBoolean(
                        NewLateBinding.LateGet(
                            NewLateBinding.LateGet(STGlobalVars.goSmSes, null, "SmSecurity", new object[] { }, null, null, null),
                            null,
                            "IsOperationAllowedById",
                            Args = new object[] {
                                8,
                                AccessTypeXl,
                                OperationId},
                            null, null,
                            CopyBack = new bool[] { false, true, true }));

                    if (CopyBack[1] == true) AccessTypeXl = (short)Conversions.ChangeType(Args[1], typeof(short));
                    if (CopyBack[2] == true) OperationId = (int)Conversions.ChangeType(Args[2], typeof(int));

                    STActionsState = Conversions.ToBoolean(
                        NewLateBinding.LateGet(
                            NewLateBinding.LateGet(STGlobalVars.goSmSes, null, "SmSecurity", new object[] { }, null, null, null),
                            null,
                            "IsOperationAllowedById",
                            Args = new object[] {
                                9,
                                AccessTypeXl,
                                OperationId},
                            null, null,
                            CopyBack = new bool[] { false, true, true }));

                    if (CopyBack[1] == true) AccessTypeXl = (short)Conversions.ChangeType(Args[1], typeof(short));
                    if (CopyBack[2] == true) OperationId = (int)Conversions.ChangeType(Args[2], typeof(int));
                }
                else
                {
                    // When FindSmObject returns non-zero, every permission is treated as granted
                    // and only the document state limits the workflow buttons.
                    STViewState = true;
                    STCreateState = true;
                    STChangeState = true;
                    STReleaseState = true;
                    STActionsState = true;
                }

                // States -2 to 4 each get a branch. Any other value leaves Search, Close, toolsst
                // and CAD as the previous call set them, and the workflow buttons off.
                if (documentState == -2)
                {
                    STSearch.Enabled = false;
                    STClose.Enabled = false;
                    toolsst.Enabled = false;
                    STCAD.Enabled = false;
                }
                else if (documentState == -1)
                {
                    // State -1 allows Search and Close but not CAD. Change follows the create
                    // permission (operation 6) and Release follows the change permission
                    // (operation 7).
                    STSearch.Enabled = true;
                    STClose.Enabled = true;
                    toolsst.Enabled = true;
                    STCAD.Enabled = false;
                    STChange.Enabled = STCreateState;
                    STRelease.Enabled = STChangeState;
                }
                else if (documentState == 0 || documentState == 2)
                {
                    // States 0 and 2 match -1 except that CAD is also enabled.
                    STSearch.Enabled = true;
                    STClose.Enabled = true;
                    toolsst.Enabled = true;
                    STCAD.Enabled = true;
                    STChange.Enabled = STCreateState;
                    STRelease.Enabled = STChangeState;
                }
                else if (documentState == 1 || documentState == 3)
                {
                    // States 1 and 3 allow only Close among the general commands. For example,
                    // state 1 with view allowed and change denied enables Aval, and leaves
                    // Release, Change, Bom and Link disabled.
                    STSearch.Enabled = false;
                    STClose.Enabled = true;
                    toolsst.Enabled = false;
                    STCAD.Enabled = false;
                    if (documentState == 1)
                    {
                        STAval.Enabled = STViewState;
                        STRelease.Enabled = STChangeState;
                    }
                    else
                    {
                        // State 3 enables Bom from the release permission (operation 8) and Link
                        // from the actions permission (operation 9).
                        STBom.Enabled = STReleaseState;
                        STLink.Enabled = STActionsState;
                    }
                }
                else if (documentState == 4)
                {
                    // State 4 leaves Close as the only enabled command here, and all workflow
                    // buttons stay off.
                    STSearch.Enabled = false;
                    STClose.Enabled = true;
                    toolsst.Enabled = false;
                    STCAD.Enabled = false;
                }

                // This runs after the state table so that it overrides it. When CheckTempDir
                // returns true, CAD, Search and every workflow button end up disabled whatever the
                // state and permissions.
                if (STGlobalVars.CheckTempDir())
                {
                    STCAD.Enabled = false;
                    STSearch.Enabled = false;
                    STAval.Enabled = false;
                    STChange.Enabled = false;
                    STRelease.Enabled = false;
                    STBom.Enabled = false;
                    STLink.Enabled = false;
                }
            }

        }
        catch (Exception)
        {
        }

        // This runs even when the try block threw. Setting Saved to true on the Normal template
        // clears its dirty flag, so the control property changes made above are not treated as
        // unsaved template edits.
        if (STGlobalVars.ApplicationName == "Microsoft Word")
        {
            // Word
            NewLateBinding.LateSet(
                NewLateBinding.LateGet(STOfficeShared.gobjAppInstance, null, "NormalTemplate", new object[] { }, null, null, null),
                null, "Saved", new object[] { true }, null, null);
        }
    }

    /// <summary>
    /// The control's Tag is the lookup key. Its current caption and tooltip go in by reference as
    /// the starting values, and whatever comes back is written to the control. The object the
    /// reference points to is never replaced.
    /// </summary>
    public static void ST_LocalizeControl(ref CommandBarControl Ctrl)
    {
        string MultiLangCaption;
        string MultiLangDescription;
        string MultiLangTag;

        CommandBarControl tempControl = Ctrl;
        MultiLangCaption = tempControl.Caption;
        MultiLangDescription = tempControl.TooltipText;
        MultiLangTag = tempControl.Tag;
        STOfficeShared.ST_GetMultiLangCaption(MultiLangTag, ref MultiLangCaption, ref MultiLangDescription);
        tempControl.Caption = MultiLangCaption;
        tempControl.TooltipText = MultiLangDescription;
    }

    /// <summary>
    /// The lookup key is "mni" plus the caption without its first two characters, for example
    /// caption "tbSearch" (length 8) gives Right(…, 6) = "Search" and key "mniSearch". A caption
    /// shorter than two characters gives a negative length, which Strings.Right rejects with an
    /// exception.
    /// </summary>
    public static void ST_LocalizeToolbarControl(ref CommandBarButton Ctrl)
    {
        string MultiLangCaption;
        string MultiLangDescription;
        string MultiLangTag = "";

        CommandBarButton tempControl = Ctrl;
        MultiLangDescription = tempControl.TooltipText;
        MultiLangCaption = "mni" + Strings.Right(tempControl.Caption, checked(Strings.Len(tempControl.Caption) - 2));
        // The arguments sit in different slots than in ST_LocalizeControl: the tooltip goes where
        // the caption goes there, and an empty tag where the description goes. Only the tooltip is
        // written back, so the caption stays unchanged.
        STOfficeShared.ST_GetMultiLangCaption(MultiLangCaption, ref MultiLangDescription, ref MultiLangTag);
        tempControl.TooltipText = MultiLangDescription;
    }

    /// <summary>
    /// A linear scan from 1 to Count that returns the first control whose Id equals id, or null
    /// when none matches. The id is only read, though it is passed by reference.
    /// </summary>
    public static CommandBarControl ControlById(CommandBarControls ctrls, ref int id)
    {
        short i = 1;
        // Count is narrowed to short, so the loop bound and index both stay in the short range.
        short loopTo = (short)ctrls.Count;
        for (i = i; i <= loopTo; i++)
        {
            if (ctrls[i].Id == id)
                return ctrls[i];
        }

        return null;
    }
}
}
