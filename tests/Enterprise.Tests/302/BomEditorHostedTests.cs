/*
 * Opens the BOM editor's guest control on an in-memory session whose classes are Part (12) and the
 * part-to-part link Uses (13). The constructor builds Car with Wheel (quantity 4) and Engine (1),
 * Engine with Bolt (12), and an unlinked Seat. Configuration and icons go to a temporary folder
 * that Dispose removes. The nested Client stands in as the editor's context menu, node picker and
 * message box. Tests click rows through the tree's focused node, run actions by id, answer modal
 * dialogs through a timer, and then read back the rows, history, Excel sheet, XML file or saved
 * column width.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using JalvoVan.Std.Bom.Editor.UI;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.JalvoVan;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Enterprise.Tests.Part302
{
    /// <summary>The BOM editor opened in the PLM client's window on a product of the PLM stand-in; the client runs its commands by id.</summary>
    public class BomEditorHostedTests : IDisposable
    {
        // The client's menus, and the user at the editor's dialogs.
        class Client : JalvoVan.Std.Bom.Model.UI.Interfaces.IContextUI, INodesSelector, IBomMessageDisplayer
        {
            /// <summary>
            /// Filled by SetContext. Offered and Run look actions up here, so the editor must have
            /// set the context first.
            /// </summary>
            public IActionsCollection Actions;
            public readonly Queue<INode> Picks = new Queue<INode>();
            public void SetContext(IActionDefinitionCollection definitions, IActionsCollection actions) { Actions = actions; }
            /// <summary>
            /// Returns the next queued pick whatever the selection mode. With an empty queue,
            /// Dequeue throws, so each pick command needs one Enqueue before it runs.
            /// </summary>
            public INode[] GetNodes(bool allowMultipleSelection) { return new[] { Picks.Dequeue() }; }
            /// <summary>
            /// Errors are thrown as exceptions so that a test hits them as a failure.
            /// </summary>
            public void DisplayError(BomMessage messageId, params object[] arguments) { throw new Exception(messageId.ToString()); }
            public void DisplayError(string message) { throw new Exception(message); }
            /// <summary>
            /// Every confirmation is answered Yes.
            /// </summary>
            public ConfirmationResult Confirm(BomMessage message, ConfirmationMessageButton[] buttons, params object[] arguments) { return ConfirmationResult.Yes; }
            public bool Offered(string id) { return Actions.FindAction(id) != null; }
            /// <summary>
            /// Asserts that the action is allowed on the current selection before executing it.
            /// </summary>
            public void Run(string id) { IContextAction action = Actions.FindAction(id); Assert.True(action.AllowOperation()); action.Execute(); }
        }

        readonly SmSessionClass session = new SmSessionClass();
        /// <summary>
        /// Parts by name, so that Part returns the same stored object each time it is asked for a
        /// name.
        /// </summary>
        readonly Dictionary<string, ISmObject> parts = new Dictionary<string, ISmObject>();
        readonly string folder = Path.Combine(Path.GetTempPath(), "bom-editor-" + Guid.NewGuid().ToString("N"));
        readonly Client client = new Client();
        readonly BomEditorGuestControl editor;

        public BomEditorHostedTests()
        {
            SmClassClass part = session.MetaInfoObject.DefineClass(12, "Part", "PART", ClassTypeEnum.ClassType_SuperClass);
            part.Specific.Add(new SmClassAttributeClass { Name = "NAME", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 40 });
            part.PrimaryAttributeNames.Add("NAME");
            SmClassClass uses = session.MetaInfoObject.DefineClass(13, "Uses", "USES", ClassTypeEnum.ClassType_HierarchicalLink);
            // Both ends of Uses are Part, so links go from part to part.
            uses.FromClassId = 12; uses.ToClassId = 12;
            foreach (string n in new[] { "CLASS_ID1", "OBJECT_ID1", "CLASS_ID2", "OBJECT_ID2" })
                uses.Specific.Add(new SmClassAttributeClass { Name = n, AttributeType = SmDataTypesEnum.SM_DATATYPE_INTEGER, Service = true });
            // QUANTITY is a string attribute, so quantities appear as text such as "4".
            uses.Specific.Add(new SmClassAttributeClass { Name = "QUANTITY", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 10 });
            // The session utility is initialised with this session and then registered under its
            // service name beside the raw filter service.
            var util = new SmSessionUtilClass();
            util.Init(session);
            session.Services["SmUtil.SmSessionUtil"] = util;
            session.Services["SmartCustomFilter.SmRawFilterService"] = new SmRawFilterServiceClass();
            session.ConfigObject.Values[@"$LOCAL\Directory Structure\ICONS_DIR"] = folder;
            session.ConfigObject.Values[@"$Local\GeneralPreferences\FormOSCaption"] = "YES";
            Link("Car", "Wheel", "4");
            Link("Car", "Engine", "1");
            Link("Engine", "Bolt", "12");
            Part("Seat");
            // The folder and its environment variable are set before Open, which calls
            // Configuration.Create.
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable(Configuration.FolderVariable, folder);
            editor = Open(client);
        }

        public void Dispose()
        {
            editor.Dispose();
            Directory.Delete(folder, true);
        }

        BomEditorGuestControl Open(Client user)
        {
            // The editor opens on Car with the link class "Uses". The same user object serves as
            // context UI, node selector and message displayer.
            return new BomEditorGuestControl(session, parts["Car"], "Uses", "ECO", user, new SmConfigStore(Configuration.Create()), user, user);
        }

        /// <summary>
        /// Creates and inserts a part only on first use of its name; later calls return the cached
        /// one.
        /// </summary>
        ISmObject Part(string name)
        {
            ISmObject o;
            if (parts.TryGetValue(name, out o)) return o;
            o = session.ObjectStore.NewObject(12);
            o.set_Value("NAME", name);
            o.InsertEx(null);
            return parts[name] = o;
        }

        void Link(string parent, string child, string quantity)
        {
            ISmObject link = session.ObjectStore.NewObject(13);
            // End 1 is the parent and end 2 the child, matching the tree's nesting.
            link.set_Value("CLASS_ID1", (short)12); link.set_Value("OBJECT_ID1", Part(parent).ObjectId);
            link.set_Value("CLASS_ID2", (short)12); link.set_Value("OBJECT_ID2", Part(child).ObjectId);
            link.set_Value("QUANTITY", quantity);
            link.InsertEx(null);
        }

        INode Node(string name)
        {
            // Builds a node from the stored part with fresh factories, for queueing as a pick.
            return new JalvoVanNodeFactory(new JalvoVanNodeTypeFactory(session.MetaInfo), session.ObjectStore).CreateNodeFromSmObject(Part(name));
        }

        TreeList Tree { get { return ((BomEditorUI)editor.GuestControl).TreeList; } }

        // The shown rows: indentation by level, then the visible cells.
        static List<string> Rows(TreeListNodes nodes)
        {
            var rows = new List<string>();
            foreach (TreeListNode row in nodes)
            {
                // Each row is written as spaces for its level, then the visible cells joined by
                // '|'. Engine at level 1 with quantity 1 gives " Engine|1". Car, the root, has no
                // link, so its quantity cell is empty: "Car|".
                rows.Add(new string(' ', row.Level) + string.Join("|", row.TreeList.Columns.Cast<DevExpress.XtraTreeList.Columns.TreeListColumn>().Where(c => c.Visible).Select(c => Convert.ToString(row.GetValue(c)))));
                rows.AddRange(Rows(row.Nodes));
            }
            return rows;
        }

        // The user clicks the first row of a part.
        void Click(string name)
        {
            // Matches on the first column and takes the first hit in top-down order. First throws
            // if no row has the name.
            Tree.FocusedNode = All(Tree.Nodes).First(n => Convert.ToString(n.GetValue(Tree.Columns[0])) == name);
        }

        /// <summary>
        /// Lists rows in the same depth-first order as Rows, so an index into one list names the
        /// same row in the other.
        /// </summary>
        static List<TreeListNode> All(TreeListNodes nodes)
        {
            var all = new List<TreeListNode>();
            foreach (TreeListNode row in nodes) { all.Add(row); all.AddRange(All(row.Nodes)); }
            return all;
        }

        /// <summary>
        /// Yields every descendant control of type T, depth-first, including controls nested inside
        /// containers.
        /// </summary>
        static IEnumerable<T> Controls<T>(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)(object)c;
                foreach (T inner in Controls<T>(c)) yield return inner;
            }
        }

        // The user answers the next modal dialog: fills it in and presses its button.
        static void Answer(string button, Action<Form> fillIn)
        {
            // A Windows Forms timer ticks on the UI thread, and it keeps ticking while a modal
            // dialog runs its own message loop. Answer must be called before the command that
            // opens the dialog, because ShowDialog blocks until the dialog closes.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    // The '&' mnemonic marker is removed before comparing button text. Forms that
                    // are not modal, or that have no matching button, are skipped, and the timer
                    // tries again 100 ms later.
                    Button pressed = Controls<Button>(form).FirstOrDefault(b => b.Text.Replace("&", "") == button);
                    if (pressed == null || !form.Modal) continue;
                    // The timer stops before the click so that a later tick cannot press a second
                    // dialog.
                    timer.Stop();
                    fillIn(form);
                    pressed.PerformClick();
                    return;
                }
            };
            timer.Start();
        }

        [Fact]
        public void TheProductTreeShowsItsColumnsAndTheLinksOfTheSelectedPartGroupedUnderIt()
        {
            Assert.Equal(new[] { "Car|", " Wheel|4", " Engine|1", "  Bolt|12" }, Rows(Tree.Nodes));
            Click("Engine");
            // The where-used panel shows the focused part as a group row. Its child rows are the
            // part's links, with cells Part.NAME and Uses.QUANTITY.
            TreeList links = Controls<WhereUsedUI>(editor.GuestControl).Single().TreeList;
            TreeListNode group = links.Nodes[0];
            Assert.Equal("Engine", group.GetValue(links.Columns[0]));
            Assert.Equal(new[] { "Bolt", "12" }, new[] { "Part.NAME", "Uses.QUANTITY" }.Select(c => group.Nodes[0].GetValue(links.Columns.Find(c))));
        }

        [Fact]
        public void ReplaceAndAddFromQueryChangeTheStructureAndAreKeptInTheChangesHistory()
        {
            // Replacing Wheel with Seat opens a dialog that is answered OK; the new row keeps the
            // link's quantity 4. Adding Seat under Engine creates a new link without a quantity.
            // This gives the expected rows below.
            Click("Wheel");
            client.Picks.Enqueue(Node("Seat"));
            Answer("OK", form => { });
            client.Run("stdDirectBOMReplaceFromQBA");
            Click("Engine");
            client.Picks.Enqueue(Node("Seat"));
            client.Run("stdDirectBOMAddFromQBA");

            Assert.Equal(new[] { "Car|", " Engine|1", "  Bolt|12", "  Seat|", " Seat|4" }, Rows(Tree.Nodes));
            ListBox history = Controls<TopologyChangesHistoryUI>(editor.GuestControl).Single();
            // The history holds one entry per command; the second entry is the add.
            Assert.Equal(2, history.Items.Count);
            Assert.EndsWith("New link has been created between Engine and Seat", (string)history.Items[1]);
        }

        [Fact]
        public void ACommandNotAllowedOnTheSelectionIsNotOffered()
        {
            Click("Car");
            // Car is the root, with no link above it, so neither delete-link nor replace is
            // offered. Bolt sits under a link, so deleting that link is offered.
            Assert.False(client.Offered("stdDirectBOMDeleteLinkCommand"));
            Assert.False(client.Offered("stdDirectBOMReplaceFromQBA"));
            Click("Bolt");
            Assert.True(client.Offered("stdDirectBOMDeleteLinkCommand"));
        }

        [Fact]
        public void FindItemMovesToTheNextRowWithTheValue()
        {
            // The extra link puts Wheel in the tree twice: at level 1 under Car, and at level 3
            // under Car, Engine and Bolt. RefreshTree makes the tree show the new link. The search
            // text "WHEEL" finds "Wheel" first at level 1, then at level 3.
            Link("Bolt", "Wheel", "2");
            editor.Editor.RefreshTree();
            Click("Car");
            client.Run("stdFindItem");
            FindItemUI find = Application.OpenForms.OfType<FindItemUI>().Single();
            Controls<TextBox>(find).Single().Text = "WHEEL";
            Button next = Controls<Button>(find).Single();
            next.PerformClick();
            Assert.Equal(" Wheel|4", Rows(Tree.Nodes)[All(Tree.Nodes).IndexOf(Tree.FocusedNode)]);
            next.PerformClick();
            Assert.Equal(3, Tree.FocusedNode.Level);
            find.Dispose();
        }

        [Fact]
        public void ExportToExcelShowsTheTreeWithLevelsInExcel()
        {
            // Bolt is the fourth row of the tree (Car, Wheel, Engine, Bolt), so it lands on sheet
            // row 5, below the header row.
            client.Run("stdExportToExcel");
            Excel.ApplicationClass excel = Excel.ApplicationClass.Running.Last();
            var sheet = (Excel.Worksheet)excel.Workbooks[1].Sheets[1];
            Func<int, int, object> cell = (r, c) => ((Excel.Range)sheet.Cells[r, c]).Value2;
            Assert.True(excel.Visible);
            Assert.Equal(new object[] { "Level", "NAME", "QUANTITY" }, new[] { cell(1, 1), cell(1, 2), cell(1, 3) });
            Assert.Equal(new object[] { "***", "Bolt", "12" }, new[] { cell(5, 1), cell(5, 2), cell(5, 3) });
        }

        [Fact]
        public void ExportBomViewToXmlWritesTheFileTheUserNames()
        {
            string file = Path.Combine(folder, "car.xml");
            // The save dialog's editable combo box, the one with DropDown style, is given the full
            // file path.
            Answer("Save", form => Controls<ComboBox>(form).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file);
            client.Run("stdExportBomViewToXml");

            var xml = new XmlDocument();
            xml.Load(file);
            // Bolt's pid locates the link whose child it is, and that link's quantity is read.
            // Only the four linked parts are exported as nodes; the unlinked Seat is not.
            string bolt = xml.SelectSingleNode("/BomView/Nodes/Node[@id='Bolt']/@pid").Value;
            Assert.Equal("12", xml.SelectSingleNode("/BomView/Links/Link[@child='" + bolt + "']/Value[@id='Uses.QUANTITY']").InnerText);
            Assert.Equal(4, xml.SelectNodes("/BomView/Nodes/Node").Count);
        }

        [Fact]
        public void AColumnWidthIsKeptInThePlmConfigurationForTheNextSession()
        {
            var column = Tree.Columns.Find("Uses.QUANTITY");
            column.Width = 140;
            ((JalvoVan.Std.Bom.UI.BomTreeList)Tree).InvokeOnColumnChanged(column);
            editor.Dispose();

            using (BomEditorGuestControl next = Open(new Client()))
                Assert.Equal(140, ((BomEditorUI)next.GuestControl).TreeList.Columns.Find("Uses.QUANTITY").Width);
        }
    }
}
