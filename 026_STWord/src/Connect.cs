/*
 * Word calls OnConnection when loading the add-in. It stores the host objects, builds the JalvoVan
 * menu tree, the toolbar and an About item under Help, then activates the integration if the saved
 * AlwaysActivate setting is on and refreshes the menu state. Every clickable control passes
 * through Hook, which attaches the click action and keeps the button in Buttons. OnDisconnection
 * deactivates, removes the controls and drops those references. An exception while connecting is
 * shown in a message box and not passed on to Word.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using JalvoVan.Std.Interop.Microsoft.MSADDNDR;

namespace STWord
{
    /// <summary>
    /// The Word COM add-in Office loads (ProgId STWord.Connect): builds the JalvoVan menu and toolbar, wires
    /// their clicks to the modules, and activates the integration at load when AlwaysActivate is set.
    /// The menu has the layout STMenu.ST_EnableMenu reads by position.
    /// </summary>
    [Guid("0F30ACCA-C432-4450-B098-E0DF590B966B"), ProgId("STWord.Connect"), ComVisible(true)]
    public class Connect : IDTExtensibility2
    {
        // The buttons whose clicks are handled, kept so their event sinks live as long as the add-in.
        private readonly List<CommandBarButton> Buttons = new List<CommandBarButton>();
        /// <summary>
        /// Application, ConnectMode and AddInInst are passed by Popup, Button and ToolbarButton to
        /// every control helper, so they are set before the first of those calls.
        /// </summary>
        private object Application;
        private ext_ConnectMode ConnectMode;
        private object AddInInst;
        /// <summary>
        /// Kept so AlwaysActivate can show the toggled state on its button; null after
        /// disconnection.
        /// </summary>
        private CommandBarButton BtnAlwaysActive;

        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            Application = application;
            ConnectMode = connectMode;
            AddInInst = addInInst;
            try
            {
                // These shared values are set before any control is built or activation runs, and
                // gobjAppInstance is cleared again in OnDisconnection.
                STOfficeShared.gobjAppInstance = application;
                STGlobalVars.ApplicationName = "Microsoft Word";
                STGlobalVars.ST_OutOfProcess = true;
                // Each popup is created before the buttons placed in it, and the nested Find, Life
                // Cycle and Tools popups use Menu as parent.
                CommandBarPopup Menu = Popup("mniJalvoVan", "&JalvoVan", "JalvoVan", null);
                Button(Menu, "mniActivate", "&Activate JALVOVAN", "Activate the JALVOVAN add-in", STActivate.Activate);
                // Deactivation refreshes the menu through ST_EnableMenu afterwards, while the
                // Activate item calls STActivate.Activate alone.
                Button(Menu, "mniDeactivate", "&Deactivate JALVOVAN", "Deactivate the JALVOVAN add-in", () => { STDeactivate.Deactivate(); STMenu.ST_EnableMenu(); });
                BtnAlwaysActive = Button(Menu, "mniAutoActivate", "Alwa&ys Activate JALVOVAN", "Automatically activate the JALVOVAN add-in", AlwaysActivate);
                CommandBarPopup Find = Popup("mniFind", "&Find", "Find", Menu);
                Button(Find, "mniFindObject", "&Find Object", "Open the Search Editor", STFind.QEditor);
                Button(Find, "mniFindByAttributes", "Find Object By &Attributes", "Find Object By Attributes", STFind.QBA);
                Button(Find, "mniFindByExample", "Find Object By &Example", "Find Object By Example", STFind.QBE);
                Button(Menu, "mniLocate", "&Properties", "Display the document's profile card", STLocate.Locate);
                Button(Menu, "mniWhereUsed", "&Where used", "Display the where used window", STWhereUsed.WhereUsed);
                Button(Menu, "mniSave", "&Save", "Save the document", () => STSave.Save());
                Button(Menu, "mniSaveAs", "Save &As...", "Save as...", () => STSave.SaveAs());
                Button(Menu, "mniShowJalvoVan", "S&witch To JALVOVAN", "Open the JALVOVAN application", STSwitch.Switch);
                CommandBarPopup LifeCycle = Popup("mniLifeCycle", "&Life Cycle", "Life Cycle", Menu);
                Button(LifeCycle, "mniCheckOut", "Check &Out", "Check out", STLifeCycle.CheckOut);
                Button(LifeCycle, "mniCheckIn", "Check &In", "Check in", STLifeCycle.CheckIn);
                Button(LifeCycle, "mniRelease", "&Release", "Release", STLifeCycle.Release);
                Button(LifeCycle, "mniNewRelease", "&New release", "New Release", STLifeCycle.NewRel);
                Button(LifeCycle, "mniObsolete", "&Obsolete", "Obsolete", STLifeCycle.Obsolete);
                // LoadProps takes its flag by reference, so a local set to true is passed.
                Button(Menu, "mniLoadProperties", "Load P&roperties", "Load properties", () => { bool FromJalvoVan = true; STProps.LoadProps(ref FromJalvoVan); });
                CommandBarPopup Tools = Popup("mniTools", "&Tools", "Tools", Menu);
                Button(Tools, "mniClassManagement", "&Class Management", "Display the class management screen", STTools.ClassMng);
                Button(Tools, "mniPropertiesManagement", "&Properties Management", "Display the properties management screen", STTools.PropsMng);
                Button(Tools, "mniJALVOVANFileExplorer", "&JALVOVAN Files Explorer", "Display the JALVOVAN Files Explorer", STFileExplorer.FileExplorer);

                // The toolbar helper with no parent and true as its last argument gives the
                // CommandBar that the four toolbar buttons below are placed on.
                CommandBar Toolbar = (CommandBar)STOfficeShared.CreateAddInToolbarButton(application, connectMode, addInInst, "mniJalvoVan", "&JalvoVan", "JalvoVan", null, "", true);
                ToolbarButton(Toolbar, "STFindObject", "JalvoVan - Find Object", "stbFindObject", "STFind.bmp", STFind.QEditor);
                ToolbarButton(Toolbar, "STLocate", "JalvoVan - Properties", "stbLocate", "STLocate.bmp", STLocate.Locate);
                ToolbarButton(Toolbar, "STSave", "JalvoVan - Save", "stbSave", "STSave.bmp", () => STSave.Save());
                ToolbarButton(Toolbar, "STShowJalvoVan", "Switch To JalvoVan", "stbShowJalvoVan", "STSwitch.bmp", STSwitch.Switch);

                // ControlById takes the id by reference, so it is held in a local.
                int HelpId = 30010;
                // Application is an object, so CommandBars.ActiveMenuBar.Controls is reached by
                // late binding; when no control matches the id, Help is null and no About item is
                // added.
                CommandBarPopup Help = (CommandBarPopup)STMenu.ControlById((CommandBarControls)NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(application, null, "CommandBars", new object[0], null, null, null), null, "ActiveMenuBar", new object[0], null, null, null), null, "Controls", new object[0], null, null, null), ref HelpId);
                if (Help != null)
                    Button(Help, "mniAboutST", "About &JalvoVan", "About JalvoVan", () => new STAbout().ShowAbout());

                // The stored setting is copied into gST_AlwaysActivateState, which AlwaysActivate
                // later updates; ST_EnableMenu runs whether or not activation happened.
                STGlobalVars.gST_AlwaysActivateState = STGlobalFunc.ST_GetAlwaysActivate();
                if (STGlobalVars.gST_AlwaysActivateState)
                    STActivate.Activate();
                STMenu.ST_EnableMenu();
            }
            catch (Exception ex)
            {
                // SetProjectError puts the exception in the Visual Basic Err object, so
                // Err().Description is its message; ClearProjectError resets it. Controls built
                // before the failure stay in place.
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(Information.Err().Description, MsgBoxStyle.OkOnly, null);
                ProjectData.ClearProjectError();
            }
        }

        public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
            // Deactivation runs before the controls are removed; clearing Buttons and
            // BtnAlwaysActive then releases the button references and their click handlers.
            STDeactivate.Deactivate();
            STOfficeShared.RemoveAddInCommandBarButton(RemoveMode);
            Buttons.Clear();
            BtnAlwaysActive = null;
            STOfficeShared.ActiveDoc = null;
            STOfficeShared.gobjAppInstance = null;
        }

        /// <summary>
        /// IDTExtensibility2 requires these three members; none of them does any work.
        /// </summary>
        public void OnAddInsUpdate(ref Array custom)
        {
        }

        public void OnStartupComplete(ref Array custom)
        {
        }

        public void OnBeginShutdown(ref Array custom)
        {
        }

        /// <summary>
        /// Popups pass true as the helper's last argument and buttons pass false; each cast expects
        /// the helper to return the matching control type.
        /// </summary>
        private CommandBarPopup Popup(string Tag, string Caption, string ToolTip, CommandBarPopup Parent)
        {
            return (CommandBarPopup)STOfficeShared.CreateAddInCommandBarButton(Application, ConnectMode, AddInInst, Tag, Caption, ToolTip, Parent, true);
        }

        private CommandBarButton Button(CommandBarPopup Parent, string Tag, string Caption, string ToolTip, Action OnClick)
        {
            return Hook((CommandBarButton)STOfficeShared.CreateAddInCommandBarButton(Application, ConnectMode, AddInInst, Tag, Caption, ToolTip, Parent, false), OnClick);
        }

        private CommandBarButton ToolbarButton(CommandBar Toolbar, string Tag, string Caption, string ToolTip, string Bmp, Action OnClick)
        {
            return Hook((CommandBarButton)STOfficeShared.CreateAddInToolbarButton(Application, ConnectMode, AddInInst, Tag, Caption, ToolTip, Toolbar, Bmp, false), OnClick);
        }

        private CommandBarButton Hook(CommandBarButton Btn, Action OnClick)
        {
            // The sender and CancelDefault are ignored; a click only runs the action.
            Btn.Click += (CommandBarButton Ctrl, ref bool CancelDefault) => OnClick();
            Buttons.Add(Btn);
            return Btn;
        }

        /// <summary>Toggles AlwaysActivate under the add-in's HKCU key (a missing value counts as off).</summary>
        private void AlwaysActivate()
        {
            // CreateSubKey opens the key, or creates it when absent, so reading and writing need
            // no existence check.
            RegistryKey Reg = Registry.CurrentUser.CreateSubKey(STGlobalFunc.ST_AddInKey());
            // Example: a stored 1 equals 1, so On becomes false and 0 is written; a stored 0 or no
            // value (read as 0) gives On true and 1 is written.
            bool On = !Operators.ConditionalCompareObjectEqual(Reg.GetValue("AlwaysActivate", 0), 1, false);
            Reg.SetValue("AlwaysActivate", On ? 1 : 0);
            BtnAlwaysActive.State = On ? MsoButtonState.msoButtonDown : MsoButtonState.msoButtonUp;
            STGlobalVars.gST_AlwaysActivateState = On;
        }
    }
}
