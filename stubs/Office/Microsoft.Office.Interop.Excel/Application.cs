// Stand-in for Microsoft Excel's application object (Microsoft.Office.Interop.Excel _Application, Application,
// ApplicationClass): one in-process "Excel" holding its workbooks, add-ins, recent files, menus and dialogs in memory.
// VBA macros cannot run here: the host registers in ApplicationClass.Macros what a workbook's macro does, and Run calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }
    public enum XlFileFormat { xlWorkbookNormal = -4143, xlCSV = 6, xlXMLSpreadsheet = 46, xlWorkbookDefault = 51 }
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }
    public enum XlSaveConflictResolution { xlUserResolution = 1, xlLocalSessionChanges = 2, xlOtherSessionChanges = 3 }
    public enum XlWBATemplate { xlWBATChart = -4109, xlWBATWorksheet = -4167 }
    public enum XlLineStyle { xlContinuous = 1, xlDash = -4115, xlDot = -4118, xlDouble = -4119, xlLineStyleNone = -4142 }
    public enum XlBuiltInDialog { xlDialogOpen = 1, xlDialogSaveAs = 5 }

    public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);

    public interface _Application
    {
        string Name { get; }
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        bool ScreenUpdating { get; set; }
        Workbooks Workbooks { get; }
        Workbook ActiveWorkbook { get; }
        AddIns AddIns { get; }
        RecentFiles RecentFiles { get; }
        Dialogs Dialogs { get; }
        CommandBars CommandBars { get; }
        LanguageSettings LanguageSettings { get; }
        object Run(object Macro, object Arg1 = null, object Arg2 = null, object Arg3 = null, object Arg4 = null, object Arg5 = null,
            object Arg6 = null, object Arg7 = null, object Arg8 = null, object Arg9 = null, object Arg10 = null, object Arg11 = null,
            object Arg12 = null, object Arg13 = null, object Arg14 = null, object Arg15 = null, object Arg16 = null, object Arg17 = null,
            object Arg18 = null, object Arg19 = null, object Arg20 = null, object Arg21 = null, object Arg22 = null, object Arg23 = null,
            object Arg24 = null, object Arg25 = null, object Arg26 = null, object Arg27 = null, object Arg28 = null, object Arg29 = null,
            object Arg30 = null);
        void Quit();
    }

    public interface Application : _Application
    {
        event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
        event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
    }

    public class ApplicationClass : Application
    {
        /// <summary>The Excel instances started in this process and not quit (what the user sees on the desktop).</summary>
        public static readonly List<ApplicationClass> Running = new List<ApplicationClass>();

        public ApplicationClass()
        {
            Running.Add(this);
            Workbooks = new Workbooks(this);
            AddIns = new AddIns();
            RecentFiles = new RecentFiles();
            Dialogs = new Dialogs(this);
            LanguageSettings = new LanguageSettings();
            DisplayAlerts = true; ScreenUpdating = true;
            CommandBars = new CommandBars("Worksheet Menu Bar");
            CommandBarPopup file = (CommandBarPopup)CommandBars.ActiveMenuBar.Controls.Add(MsoControlType.msoControlPopup, 30002);
            file.Caption = "&File";
            CommandBarButton saveAs = (CommandBarButton)file.Controls.Add(MsoControlType.msoControlButton, 748);
            saveAs.Caption = "Save &As...";
            saveAs.DefaultAction = () => Dialogs[XlBuiltInDialog.xlDialogSaveAs].Show();
            CommandBarPopup help = (CommandBarPopup)CommandBars.ActiveMenuBar.Controls.Add(MsoControlType.msoControlPopup, 30010);
            help.Caption = "&Help";
            help.Controls.Add(MsoControlType.msoControlButton, 927).Caption = "&About Microsoft Excel";
        }

        public string Name { get { return "Microsoft Excel"; } }
        /// <summary>
        /// Visible, DisplayAlerts and ScreenUpdating are plain flags here, and of them only
        /// DisplayAlerts is read, by Workbook.SaveAs. Excel itself shows its window, holds back its
        /// prompts and stops redrawing.
        /// </summary>
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool ScreenUpdating { get; set; }
        public bool Quitted { get; private set; }
        public Workbooks Workbooks { get; private set; }
        public Workbook ActiveWorkbook { get { return Workbooks.Active; } }
        public AddIns AddIns { get; private set; }
        public RecentFiles RecentFiles { get; private set; }
        public Dialogs Dialogs { get; private set; }
        public CommandBars CommandBars { get; private set; }
        public LanguageSettings LanguageSettings { get; private set; }

        /// <summary>What the macros of the workbooks any Excel of this process opens do, by macro name (the host
        /// registers them: VBA does not run here).</summary>
        public static readonly Dictionary<string, Func<ApplicationClass, object[], object>> Macros = new Dictionary<string, Func<ApplicationClass, object[], object>>(StringComparer.OrdinalIgnoreCase);

        public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;

        internal void OnOpen(Workbook wb) { if (WorkbookOpen != null) WorkbookOpen(wb); if (WorkbookActivate != null) WorkbookActivate(wb); }
        internal bool OnBeforeClose(Workbook wb) { bool cancel = false; if (WorkbookBeforeClose != null) WorkbookBeforeClose(wb, ref cancel); return cancel; }

        /// <summary>Runs a registered macro ("Book.xls!Name" or "Name") with the arguments given before the first missing one.</summary>
        public object Run(object Macro, object Arg1 = null, object Arg2 = null, object Arg3 = null, object Arg4 = null, object Arg5 = null,
            object Arg6 = null, object Arg7 = null, object Arg8 = null, object Arg9 = null, object Arg10 = null, object Arg11 = null,
            object Arg12 = null, object Arg13 = null, object Arg14 = null, object Arg15 = null, object Arg16 = null, object Arg17 = null,
            object Arg18 = null, object Arg19 = null, object Arg20 = null, object Arg21 = null, object Arg22 = null, object Arg23 = null,
            object Arg24 = null, object Arg25 = null, object Arg26 = null, object Arg27 = null, object Arg28 = null, object Arg29 = null,
            object Arg30 = null)
        {
            string name = Convert.ToString(Macro);
            // Everything up to the last '!' is dropped, so the workbook named in a qualified macro
            // name is never looked up and one registered delegate serves that name for every
            // workbook. Excel runs the macro of the named workbook.
            name = name.Substring(name.LastIndexOf('!') + 1);
            Func<ApplicationClass, object[], object> macro;
            if (!Macros.TryGetValue(name, out macro))
                throw new COMException("The macro '" + name + "' cannot be found.", unchecked((int)0x800A03EC));
            var args = new List<object>();
            foreach (object a in new[] { Arg1, Arg2, Arg3, Arg4, Arg5, Arg6, Arg7, Arg8, Arg9, Arg10, Arg11, Arg12, Arg13, Arg14, Arg15,
                Arg16, Arg17, Arg18, Arg19, Arg20, Arg21, Arg22, Arg23, Arg24, Arg25, Arg26, Arg27, Arg28, Arg29, Arg30 })
            {
                if (a == null || a is Missing) break;
                args.Add(a);
            }
            return macro(this, args.ToArray());
        }

        /// <summary>
        /// This only flags the instance and removes it from Running. Its workbooks stay in
        /// Workbooks and nothing prompts about unsaved changes, unlike Excel, which closes them as
        /// it quits.
        /// </summary>
        public void Quit() { Quitted = true; Running.Remove(this); }
    }

    public class AddIn
    {
        public string FullName { get; internal set; }
        public string Name { get { return Path.GetFileName(FullName); } }
        /// <summary>
        /// Installed is a plain flag that loads or unloads nothing, unlike Excel, where installing
        /// an add-in opens it.
        /// </summary>
        public bool Installed { get; set; }
    }

    public class AddIns : IEnumerable
    {
        readonly List<AddIn> items = new List<AddIn>();
        public int Count { get { return items.Count; } }
        public AddIn this[object Index] { get { return Index is string ? items.Find(a => a.Name == (string)Index) : items[Convert.ToInt32(Index) - 1]; } }
        public AddIn Add(string Filename, object CopyFile = null) { AddIn a = new AddIn { FullName = Filename }; items.Add(a); return a; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class RecentFile
    {
        public string Path { get; internal set; }
        public string Name { get { return System.IO.Path.GetFileName(Path); } }
    }

    /// <summary>Most recent first; Maximum 0 keeps none.</summary>
    public class RecentFiles
    {
        readonly List<RecentFile> items = new List<RecentFile>();
        int maximum = 4;
        public int Maximum { get { return maximum; } set { maximum = value; Trim(); } }
        public int Count { get { return items.Count; } }
        public RecentFile this[int Index] { get { return items[Index - 1]; } }
        public RecentFile Add(string Name)
        {
            items.RemoveAll(r => string.Equals(r.Path, Name, StringComparison.OrdinalIgnoreCase));
            RecentFile f = new RecentFile { Path = Name };
            items.Insert(0, f);
            Trim();
            return f;
        }
        void Trim() { while (items.Count > maximum) items.RemoveAt(items.Count - 1); }
    }

    public class Dialogs
    {
        readonly ApplicationClass app;
        readonly Dictionary<XlBuiltInDialog, Dialog> items = new Dictionary<XlBuiltInDialog, Dialog>();
        internal Dialogs(ApplicationClass app) { this.app = app; }
        public Dialog this[XlBuiltInDialog Index]
        {
            get { Dialog d; if (!items.TryGetValue(Index, out d)) items[Index] = d = new Dialog(app, Index); return d; }
        }
    }

    /// <summary>A built-in dialog. Nobody sits at this Excel: the host plays the user by setting FileNameToEnter;
    /// left null, the user takes the name suggested in Arg1, and with no suggestion cancels.
    /// Save As saves the active workbook there; Open opens that file.</summary>
    public class Dialog
    {
        readonly ApplicationClass app;
        readonly XlBuiltInDialog kind;
        internal Dialog(ApplicationClass app, XlBuiltInDialog kind) { this.app = app; this.kind = kind; }
        public string FileNameToEnter;

        public bool Show(object Arg1 = null, object Arg2 = null, object Arg3 = null, object Arg4 = null, object Arg5 = null,
            object Arg6 = null, object Arg7 = null, object Arg8 = null, object Arg9 = null, object Arg10 = null, object Arg11 = null,
            object Arg12 = null, object Arg13 = null, object Arg14 = null, object Arg15 = null, object Arg16 = null, object Arg17 = null,
            object Arg18 = null, object Arg19 = null, object Arg20 = null, object Arg21 = null, object Arg22 = null, object Arg23 = null,
            object Arg24 = null, object Arg25 = null, object Arg26 = null, object Arg27 = null, object Arg28 = null, object Arg29 = null,
            object Arg30 = null)
        {
            // Only the file name is used. Arg2 onward, which Excel takes as the dialog's initial
            // settings, are ignored.
            string file = FileNameToEnter ?? Arg1 as string;
            if (file == null) return false;
            if (kind == XlBuiltInDialog.xlDialogSaveAs) app.ActiveWorkbook.SaveAs(file);
            else app.Workbooks.Open(file);
            return true;
        }
    }
}
