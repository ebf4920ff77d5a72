// Example host program: the PLM client's part for the BOM editor, on the PLM stand-in (stubs/PLMClient).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using JalvoVan.Std.Bom.Editor.UI;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using Excel = Microsoft.Office.Interop.Excel;

namespace JalvoVan.Std.Bom.EditorHost
{
    /// <summary>
    /// Does the PLM client's part for the BOM editor on the PLM stand-in: a session with a product structure,
    /// a window the editor is hosted in, the menus that receive the editor's commands, and the user, who picks
    /// rows, answers the dialogs and runs commands by id (IContextAction.AllowOperation/Execute).
    /// </summary>
    public static class Host
    {
        /// <summary>The client's menus and toolbar: they show what the editor offers for the selection.</summary>
        public class Menus : global::JalvoVan.Std.Bom.Model.UI.Interfaces.IContextUI
        {
            /// <summary>
            /// Null until the editor calls SetContext. Run dereferences Actions, so that call must
            /// already have happened.
            /// </summary>
            public IActionDefinitionCollection Definitions;
            public IActionsCollection Actions;
            public void SetContext(IActionDefinitionCollection definitions, IActionsCollection actions) { Definitions = definitions; Actions = actions; }
        }

        /// <summary>The user at the editor's dialogs: the parts picked in the client's query dialog, the answers to questions.</summary>
        public class User : INodesSelector, IBomMessageDisplayer
        {
            /// <summary>
            /// GetNodes hands back at most one queued node per call, even when multiple selection
            /// is allowed; an empty queue yields an empty array.
            /// </summary>
            public readonly Queue<INode> Picks = new Queue<INode>();
            public readonly List<string> Messages = new List<string>();
            public INode[] GetNodes(bool allowMultipleSelection) { return Picks.Count > 0 ? new[] { Picks.Dequeue() } : new INode[0]; }
            /// <summary>
            /// Stores the untranslated id followed by its arguments joined with ", ": an id with
            /// arguments 3 and "Bolt" is recorded as the id, a space, then "3, Bolt".
            /// </summary>
            public void DisplayError(BomMessage messageId, params object[] arguments) { Messages.Add(messageId + " " + string.Join(", ", Array.ConvertAll(arguments, Convert.ToString))); }
            public void DisplayError(string message) { Messages.Add(message); }
            /// <summary>
            /// Every question is answered Yes, whatever buttons it offers.
            /// </summary>
            public ConfirmationResult Confirm(BomMessage message, ConfirmationMessageButton[] buttons, params object[] arguments) { return ConfirmationResult.Yes; }
        }

        /// <summary>
        /// Shared static state: CreateSession must run first, because Part, Link and Node all use
        /// Session and Parts.
        /// </summary>
        public static SmSessionClass Session;
        public static readonly Dictionary<string, ISmObject> Parts = new Dictionary<string, ISmObject>();
        public static SmFlowStoreClass Flow;
        public static SmGUIServicesClass Gui;

        /// <summary>The running client: part and link classes, a workflow process class, a car with its parts.</summary>
        public static ISmObject CreateSession(string iconsFolder)
        {
            Session = new SmSessionClass();
            // Id 12 is reused by NewObject in Part and by FromClassId and ToClassId below, and 13
            // by NewObject in Link, so these ids must stay in step.
            SmClassClass part = Session.MetaInfoObject.DefineClass(12, "Part", "PART", ClassTypeEnum.ClassType_SuperClass);
            part.Specific.Add(new SmClassAttributeClass { Name = "NAME", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
            part.Specific.Add(new SmClassAttributeClass { Name = "DESCRIPTION", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 80 });
            part.PrimaryAttributeNames.Add("NAME");
            SmClassClass uses = Session.MetaInfoObject.DefineClass(13, "Uses", "USES", ClassTypeEnum.ClassType_HierarchicalLink);
            uses.FromClassId = 12; uses.ToClassId = 12;
            // These four service attributes hold the ends of a link, which Link fills from the
            // parent and the child.
            foreach (string n in new[] { "CLASS_ID1", "OBJECT_ID1", "CLASS_ID2", "OBJECT_ID2" })
                uses.Specific.Add(new SmClassAttributeClass { Name = n, AttributeType = SmDataTypesEnum.SM_DATATYPE_INTEGER, Service = true });
            uses.Specific.Add(new SmClassAttributeClass { Name = "QUANTITY", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 10 });
            Session.MetaInfoObject.DefineClass(40, "ECO", "ECO", ClassTypeEnum.ClassType_SuperClass);
            var util = new SmSessionUtilClass();
            util.Init(Session);
            Session.Services["SmUtil.SmSessionUtil"] = util;
            // Flow and Gui are also kept in static fields, so FirstSession can count the started
            // processes and demotions and queue dialog results.
            Session.Services["SmartFlow.SmFlowStore"] = Flow = new SmFlowStoreClass(Session);
            Session.Services["SmGUISrv.SmGUIServices"] = Gui = new SmGUIServicesClass { Session = Session };
            Session.Services["SmartCustomFilter.SmRawFilterService"] = new SmRawFilterServiceClass();
            Session.ConfigObject.Values[@"$LOCAL\Directory Structure\ICONS_DIR"] = iconsFolder;
            Session.ConfigObject.Values[@"$User\Appearance\DefaultTheme"] = "silver-blue";
            Session.ConfigObject.Values[@"$Local\GeneralPreferences\FormOSCaption"] = "NO";

            // Car gets Wheel x4 and Engine x1, and Engine gets Bolt x12. Seat and Turbo are left
            // unlinked so that the replace and add commands later have parts to pick.
            ISmObject car = Part("Car", "Passenger car"), engine = Part("Engine", "1.6 l petrol");
            Link(car, Part("Wheel", "17 inch"), "4");
            Link(car, engine, "1");
            Link(engine, Part("Bolt", "M8"), "12");
            Part("Seat", "Sport seat");
            Part("Turbo", "Turbocharger");
            return car;
        }

        public static ISmObject Part(string name, string description)
        {
            ISmObject o = Session.ObjectStore.NewObject(12);
            o.set_Value("NAME", name);
            o.set_Value("DESCRIPTION", description);
            o.InsertEx(null);
            // Keyed by name, so creating the same name again overwrites the entry and Node then
            // returns the latest object.
            Parts[name] = o;
            return o;
        }

        public static void Link(ISmObject parent, ISmObject child, string quantity)
        {
            ISmObject link = Session.ObjectStore.NewObject(13);
            // Index 1 is the parent end and index 2 the child end; swapping them reverses the
            // structure.
            link.set_Value("CLASS_ID1", parent.ClassId); link.set_Value("OBJECT_ID1", parent.ObjectId);
            link.set_Value("CLASS_ID2", child.ClassId); link.set_Value("OBJECT_ID2", child.ObjectId);
            link.set_Value("QUANTITY", quantity);
            link.InsertEx(null);
        }

        /// <summary>A part of the session as the editor's nodes (what the client's query dialog hands back).</summary>
        public static INode Node(string name)
        {
            // Throws KeyNotFoundException for a name that Part never created.
            return new JalvoVanNodeFactory(new JalvoVanNodeTypeFactory(Session.MetaInfo), Session.ObjectStore).CreateNodeFromSmObject(Parts[name]);
        }

        /// <summary>The shown tree, a line per row: its level and its cells.</summary>
        public static List<string> Rows(BomEditorGuestControl editor)
        {
            var rows = new List<string>();
            AddRows(((BomEditorUI)editor.GuestControl).TreeList.Nodes, rows);
            return rows;
        }

        /// <summary>
        /// Depth first, each row before its children, with two spaces of indent per Level and only
        /// the visible columns joined. A level-2 row with cells Bolt and 12 becomes four spaces
        /// then "Bolt | 12".
        /// </summary>
        private static void AddRows(TreeListNodes nodes, List<string> rows)
        {
            foreach (TreeListNode row in nodes)
            {
                var cells = new List<string>();
                foreach (DevExpress.XtraTreeList.Columns.TreeListColumn column in row.TreeList.Columns)
                    if (column.Visible) cells.Add(Convert.ToString(row.GetValue(column)));
                rows.Add(new string(' ', 2 * row.Level) + string.Join(" | ", cells.ToArray()));
                AddRows(row.Nodes, rows);
            }
        }

        /// <summary>The user clicks the first row showing the part.</summary>
        public static void Click(BomEditorGuestControl editor, string name)
        {
            var list = ((BomEditorUI)editor.GuestControl).TreeList;
            // FindRow returns the first depth-first match on the first column, or null, which
            // leaves no row focused.
            list.FocusedNode = FindRow(list.Nodes, name);
        }

        private static TreeListNode FindRow(TreeListNodes rows, string name)
        {
            foreach (TreeListNode row in rows)
            {
                if (Convert.ToString(row.GetValue(row.TreeList.Columns[0])) == name) return row;
                TreeListNode found = FindRow(row.Nodes, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The controls of a type in the editor's window (what the user sees in its tabs).</summary>
        public static List<T> Find<T>(Control parent) where T : Control
        {
            var found = new List<T>();
            // Recurses through every nested control, adding a parent before its descendants.
            foreach (Control c in parent.Controls) { if (c is T) found.Add((T)c); found.AddRange(Find<T>(c)); }
            return found;
        }

        /// <summary>The user answers the next dialog a command opens: fills it in and presses its button.</summary>
        public static void Answer(string button, Action<Form> fillIn)
        {
            // A Forms Timer ticks through the message loop, so it keeps firing while the command's
            // modal dialog runs its own loop. It polls every 200 ms and keeps ticking until a
            // match appears, so it must be armed before Run, which blocks while the dialog is
            // open.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    // The mnemonic "&" is stripped before comparing, so "&Save" matches "Save".
                    // Non-modal forms are skipped.
                    Button pressed = Find<Button>(form).Find(b => b.Text.Replace("&", "") == button);
                    if (pressed == null || !form.Modal) continue;
                    // The timer stops before the fill-in and the click, so a later tick cannot
                    // answer a second dialog.
                    timer.Stop();
                    fillIn(form);
                    pressed.PerformClick();
                    return;
                }
            };
            timer.Start();
        }

        public static BomEditorGuestControl Open(ISmObject product, Menus menus, User user, IPersistencyStore preferences)
        {
            // "Uses" and "ECO" are class names defined in CreateSession, and the user serves both
            // as node selector and as message displayer.
            return new BomEditorGuestControl(Session, product, "Uses", "ECO", menus, preferences, user, user);
        }

        /// <summary>Runs a command the way the client's menu does: only when offered for the selection.</summary>
        public static bool Run(Menus menus, string id)
        {
            IContextAction action = menus.Actions.FindAction(id);
            // An unknown id is reported as refused, just like an action that is not allowed.
            Console.WriteLine("{0}: {1}", id, action == null || !action.AllowOperation() ? "refused for the selection" : "run");
            if (action == null || !action.AllowOperation()) return false;
            action.Execute();
            return true;
        }

        [STAThread]
        public static int Main(string[] args)
        {
            // Without an argument, the working folder is bom-editor-host under the temp path.
            string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "bom-editor-host");
            Directory.CreateDirectory(folder);
            // Set before the Configuration.Create calls below.
            Environment.SetEnvironmentVariable(Configuration.FolderVariable, Path.Combine(folder, "ConfigurationSettings"));
            ISmObject car = CreateSession(folder);
            var preferences = new SmConfigStore(Configuration.Create());
            var menus = new Menus();
            var user = new User();
            var window = new Form { Text = "BOM Editor - Car", Width = 800, Height = 600 };
            BomEditorGuestControl editor = Open(car, menus, user, preferences);
            editor.SetHostWindow(window.Handle);
            // FirstSession runs once the window is shown, and closing the window afterwards ends
            // Application.Run.
            window.Shown += (s, e) => { FirstSession(editor, menus, user, folder); window.Close(); };
            Application.Run(window);
            editor.Dispose();

            // The next session shows the columns as the user left them.
            var next = Open(car, new Menus(), new User(), new SmConfigStore(Configuration.Create()));
            // Compare this with the width of 140 set at the end of FirstSession.
            var quantity = ((BomEditorUI)next.GuestControl).TreeList.Columns.Find("Uses.QUANTITY");
            Console.WriteLine("Next session: column QUANTITY width {0}", quantity.Width);
            next.Dispose();
            return 0;
        }

        private static void FirstSession(BomEditorGuestControl editor, Menus menus, User user, string folder)
        {
            Console.WriteLine("Skin: {0}", DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
            Console.WriteLine("The product's tree:");
            Rows(editor).ForEach(Console.WriteLine);

            // Focusing Engine selects the part whose components the other tree lists show.
            Click(editor, "Engine");
            Console.WriteLine("Composed of (grouped by part):");
            // Every tree list except the main one: first-level rows are groups, and their children
            // are parts with their quantities.
            foreach (DevExpress.XtraTreeList.TreeList list in Find<DevExpress.XtraTreeList.TreeList>(editor.GuestControl))
                if (list != ((BomEditorUI)editor.GuestControl).TreeList)
                    foreach (TreeListNode group in list.Nodes)
                    {
                        Console.WriteLine("  " + group.GetValue(list.Columns[0]));
                        foreach (TreeListNode row in group.Nodes) Console.WriteLine("    " + row.GetValue(list.Columns.Find("Part.NAME")) + " x " + row.GetValue(list.Columns.Find("Uses.QUANTITY")));
                    }

            Click(editor, "Car");
            // Each Click sets the selection that the next Run checks AllowOperation against, so
            // the order of the pairs matters.
            Run(menus, "stdDirectBOMDeleteLinkCommand");
            Click(editor, "Wheel");
            // Copies Wheel so that it can be pasted under Engine.
            Run(menus, "mniCopy");
            Click(editor, "Engine");
            Run(menus, "mniPaste");
            Click(editor, "Bolt");
            Run(menus, "stdDirectBOMDeleteLinkCommand");
            Click(editor, "Wheel");
            // The pick is queued before Run, and Answer is armed beforehand, because Run blocks
            // until the dialog closes.
            user.Picks.Enqueue(Node("Seat"));
            Answer("OK", form => { });
            Run(menus, "stdDirectBOMReplaceFromQBA");
            Click(editor, "Car");
            user.Picks.Enqueue(Node("Turbo"));
            Run(menus, "stdDirectBOMAddFromQBA");
            Click(editor, "Engine");
            Run(menus, "stdstdDirectBOMInitiateProcess_ECO");
            Console.WriteLine("Workflow processes started: {0}", Flow.Processes.Count);
            // The queued MrOK answers the confirmation dialog that the demote command may open.
            Gui.Store.DialogResults.Enqueue(ModalResultEnum.MrOK);
            Run(menus, "stdstdDirectBOMLFCDemote");
            Console.WriteLine("Demoted: {0}", Gui.Store.Demoted.Count);
            Click(editor, "Car");
            Run(menus, "stdFindItem");
            // The find dialog is still open after Run returns, so it is filled with "turbo" and
            // Find Next is pressed; the focused row then shows the match.
            foreach (Form form in Application.OpenForms)
                if (form is FindItemUI)
                {
                    Find<TextBox>(form)[0].Text = "turbo";
                    Find<Button>(form).Find(b => b.Text == "Find Next").PerformClick();
                }
            Console.WriteLine("Found: {0}", Convert.ToString(((BomEditorUI)editor.GuestControl).TreeList.FocusedNode.GetValue(((BomEditorUI)editor.GuestControl).TreeList.Columns[0])));
            Console.WriteLine("The product's tree now:");
            Rows(editor).ForEach(Console.WriteLine);

            string xml = Path.Combine(folder, "car-bom.xml");
            // Deleting first means that File.Exists reports only this run's output.
            File.Delete(xml);
            // Types the path into the editable (DropDown style) combo box of the save dialog
            // before pressing Save.
            Answer("Save", form => Find<ComboBox>(form).Find(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = xml);
            Run(menus, "stdExportBomViewToXml");
            Console.WriteLine("XML written: {0} ({1} bytes)", xml, File.Exists(xml) ? new FileInfo(xml).Length : 0);
            Run(menus, ToolbarActionsFactory.ExportToExcelCommand);
            // Takes the last entry of the running Excel instances as the one just opened by the
            // export.
            Excel.ApplicationClass excel = Excel.ApplicationClass.Running[Excel.ApplicationClass.Running.Count - 1];
            Excel.Worksheet sheet = (Excel.Worksheet)excel.Workbooks[1].Sheets[1];
            Console.WriteLine("Excel shown: {0}", excel.Visible);
            // Convert.ToString turns an empty cell's null into "", so reading stops at the first
            // empty cell in column A; three columns are printed per row.
            for (int r = 1; Convert.ToString(((Excel.Range)sheet.Cells[r, 1]).Value2) != ""; r++)
                Console.WriteLine("  {0} | {1} | {2}", ((Excel.Range)sheet.Cells[r, 1]).Value2, ((Excel.Range)sheet.Cells[r, 2]).Value2, ((Excel.Range)sheet.Cells[r, 3]).Value2);

            Console.WriteLine("Structure changes:");
            foreach (TopologyChangesHistoryUI history in Find<TopologyChangesHistoryUI>(editor.GuestControl))
                foreach (object line in history.Items) Console.WriteLine("  " + line);
            foreach (string message in user.Messages) Console.WriteLine("Message: " + message);

            // The user widens the quantity column.
            var treeList = ((BomEditorUI)editor.GuestControl).TreeList;
            var column = treeList.Columns.Find("Uses.QUANTITY");
            column.Width = 140;
            // Raises the tree list's column-changed notification after the width is set in code.
            treeList.InvokeOnColumnChanged(column);
        }
    }
}
