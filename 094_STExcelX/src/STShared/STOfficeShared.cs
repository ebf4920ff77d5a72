// Shared VB module of the JalvoVan Office add-ins: compiled into STExcelX (094) and STWord (026), each in its own namespace.
// 094 holds the rest of STOfficeShared (in STMenu.cs); STWord's copy gets those of its members it calls here.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Microsoft.Office.Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using JalvoVan.Std.Interop.Microsoft.MSADDNDR;

#if STWORD
namespace STWord
#else
namespace STExcelX
#endif
{
    internal sealed partial class STOfficeShared
    {
#if STWORD
        public static object gobjAppInstance;
        public static object ActiveDoc;
        public const string CTL_KEY = "mniJalvoVan";
        public const string CTL_KEY_TOOLBAR = "JalvoVanToolbar";

        public static void ST_GetMultiLangCaption(string Key, ref string Caption, ref string Hint)
        {
            try
            {
                if (STGlobalVars.gST_IntegrationActive)
                {
                    object GuiServices = NewLateBinding.LateGet(STGlobalVars.goSmSes, null, "GetService", new object[] { "SmGUISrv.SmGuiServices" }, null, null, null);
                    object GUIStore = NewLateBinding.LateGet(GuiServices, null, "GUIStore", new object[0], null, null, null);
                    object ControlData = NewLateBinding.LateGet(GUIStore, null, "GetMultiLanguageControlData", new object[] { "", Key, "" }, null, null, null);
                    if (ControlData != null)
                    {
                        Caption = Conversions.ToString(NewLateBinding.LateGet(ControlData, null, "Caption", new object[0], null, null, null));
                        Hint = Conversions.ToString(NewLateBinding.LateGet(ControlData, null, "Hint", new object[0], null, null, null));
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }
#endif

        /// <summary>The host's active document (Word) or workbook (Excel); null when none is open.</summary>
        public static object ActiveDocument()
        {
            bool Word = STGlobalVars.ApplicationName == "Microsoft Word";
            object Docs = NewLateBinding.LateGet(gobjAppInstance, null, Word ? "Documents" : "Workbooks", new object[0], null, null, null);
            if (Conversions.ToInteger(NewLateBinding.LateGet(Docs, null, "Count", new object[0], null, null, null)) == 0)
                return null;
            return NewLateBinding.LateGet(gobjAppInstance, null, Word ? "ActiveDocument" : "ActiveWorkbook", new object[0], null, null, null);
        }

        public static void SetActiveDoc()
        {
            ActiveDoc = ActiveDocument();
        }

        /// <summary>
        /// Adds one of the add-in's menu entries: a popup (IsPopup) or a button, under Parent; with no parent the
        /// popup goes on the active menu bar before Help. Tag, caption and tooltip are localized.
        /// </summary>
        public static object CreateAddInCommandBarButton(object Application, ext_ConnectMode ConnectMode, object AddInInst, string Tag, string Caption, string ToolTip, object Parent, bool IsPopup)
        {
            CommandBarControls Controls;
            object Before = Missing.Value;
            if (Parent == null)
            {
                Controls = (CommandBarControls)NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(Application, null, "CommandBars", new object[0], null, null, null), null, "ActiveMenuBar", new object[0], null, null, null), null, "Controls", new object[0], null, null, null);
                int HelpId = 30010;
                CommandBarControl Help = STMenu.ControlById(Controls, ref HelpId);
                if (Help != null)
                    Before = Help.Index;
            }
            else
            {
                Controls = ((CommandBarPopup)Parent).Controls;
            }
            CommandBarControl Ctrl = Controls.Add(IsPopup ? MsoControlType.msoControlPopup : MsoControlType.msoControlButton, Missing.Value, Missing.Value, Before, true);
            Ctrl.Tag = Tag;
            Ctrl.Caption = Caption;
            Ctrl.TooltipText = ToolTip;
            if (!IsPopup)
                ((CommandBarButton)Ctrl).Style = MsoButtonStyle.msoButtonCaption;
            STMenu.ST_LocalizeControl(ref Ctrl);
            return Ctrl;
        }

        /// <summary>
        /// With no parent, the add-in's toolbar (named JalvoVanToolbar); else an icon button on it, its picture
        /// read from the bitmap file when there is one.
        /// </summary>
        public static object CreateAddInToolbarButton(object Application, ext_ConnectMode ConnectMode, object AddInInst, string Tag, string Caption, string ToolTip, object Parent, string BmpFileName, bool IsToolbar)
        {
            if (Parent == null)
            {
                CommandBars Bars = (CommandBars)NewLateBinding.LateGet(Application, null, "CommandBars", new object[0], null, null, null);
                CommandBar Bar = Bars.Add(CTL_KEY_TOOLBAR, MsoBarPosition.msoBarTop, false, true);
                Bar.Visible = true;
                return Bar;
            }
            CommandBarButton Btn = (CommandBarButton)((CommandBar)Parent).Controls.Add(MsoControlType.msoControlButton, Missing.Value, Missing.Value, Missing.Value, true);
            Btn.Tag = Tag;
            Btn.Caption = Caption;
            Btn.TooltipText = ToolTip;
            Btn.Style = MsoButtonStyle.msoButtonIcon;
            try
            {
                if (Strings.Len(BmpFileName) > 0)
                    Btn.Picture = ImageConverter.ImageToIPicDisp(Image.FromFile(STGlobalFunc.GetJalvoVanHomeDir() + "\\MsOffice\\" + BmpFileName));
            }
            catch (Exception ex)
            {
                // A missing bitmap leaves the button with its caption only.
                ProjectData.SetProjectError(ex);
                Btn.Style = MsoButtonStyle.msoButtonCaption;
                ProjectData.ClearProjectError();
            }
            STMenu.ST_LocalizeToolbarControl(ref Btn);
            return Btn;
        }

        /// <summary>Takes the add-in's menu, its toolbar and its Help entry off the host.</summary>
        public static void RemoveAddInCommandBarButton(ext_DisconnectMode RemoveMode)
        {
            CommandBars Bars = (CommandBars)NewLateBinding.LateGet(gobjAppInstance, null, "CommandBars", new object[0], null, null, null);
            CommandBarControl Ctrl;
            while ((Ctrl = Bars.FindControl(Type: MsoControlType.msoControlPopup, Tag: CTL_KEY)) != null)
                Ctrl.Delete();
            while ((Ctrl = Bars.FindControl(Type: MsoControlType.msoControlButton, Tag: "mniAboutST")) != null)
                Ctrl.Delete();
            foreach (CommandBar Bar in Bars)
            {
                if (Bar.Name == CTL_KEY_TOOLBAR)
                {
                    Bar.Delete();
                    break;
                }
            }
        }
    }

    internal partial class STMenu
    {
        /// <summary>Caption of a menu entry from the add-in's INI file (section = host name), when there is one.</summary>
        public static void ST_LocalizeFromIni(ref CommandBarButton Ctrl, string Key)
        {
            string IniFile = STGlobalFunc.GetJalvoVanHomeDir() + "\\MsOffice\\STOffice.ini";
            if (!File.Exists(IniFile))
                return;
            string Section = STGlobalVars.ApplicationName;
            string Default = Ctrl.Caption;
            string Buffer = new string(' ', 256);
            int Length = GetPrivateProfileString(ref Section, Key, ref Default, ref Buffer, 256, ref IniFile);
            Ctrl.Caption = Strings.Left(Buffer, Length);
        }
    }
}
