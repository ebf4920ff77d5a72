/*
 * Runs each report entry class the way a client would and checks the report XML it writes. Run
 * creates the class through reflection and calls its single public method on the host's UI thread,
 * passing the session and a selection. Structure builds one shared parts tree for most tests, and
 * RelatedECRs adds change-request classes on top of it. Each test follows the same order: write
 * the report settings, delete the expected output file, run, then check that no message was shown,
 * the return code, and the rows that Rows reads back. Deleting the file before the run keeps a
 * file from an earlier run from passing the checks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using JalvoVan.Std.Reports.GUI.Windows;
using Xunit;

namespace Enterprise.Tests.Part104
{
    public class ReportsTests
    {
        /// <summary>Calls the entry class as the PLM client does: created by its ProgId, one method, the session and the selection.</summary>
        static ErrorCodeEnum Run(Type ui, ReportsHost host, JalvoVan.Std.Interop.JalvoVan.SmRecList.ISmRecordList selection)
        {
            object entry = Activator.CreateInstance(ui);
            MethodInfo report = ui.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)[0];
            // The call runs inside OnUIThread, and its boxed return value is cast back to the enum
            // so each report's own success code can be compared.
            return host.OnUIThread(() => (ErrorCodeEnum)report.Invoke(entry, new object[] { host.Session, selection }));
        }

        [Theory]
        [InlineData(typeof(DrawingListUI), ErrorCodeEnum.smcUIError)]
        [InlineData(typeof(ECRInformationUI), ErrorCodeEnum.smcUIError)]
        [InlineData(typeof(ItemByStateReportUI), ErrorCodeEnum.Error)]
        [InlineData(typeof(ItemHistoryUI), ErrorCodeEnum.Error)]
        [InlineData(typeof(ItemRelatedInformationUI), ErrorCodeEnum.Error)]
        [InlineData(typeof(MultiLevelBOMReportUI), ErrorCodeEnum.ERR_OPERATION)]
        [InlineData(typeof(PartListUI), ErrorCodeEnum.EC_FAIL)]
        [InlineData(typeof(RelatedECRsInBOMUI), ErrorCodeEnum.Fail)]
        [InlineData(typeof(StandardItemsInBOMReportUI), ErrorCodeEnum.Fail)]
        [InlineData(typeof(TopItemsReportUI), ErrorCodeEnum.ERROR)]
        public void EmptySelectionGivesTheFailureCodeAndTellsTheUser(Type ui, ErrorCodeEnum failure)
        {
            using (ReportsHost host = new ReportsHost())
            {
                host.Setting("ECMsetting", "ECRfolders", true, "Drawings", "Part");
                // A queued OK answers the message box the report raises, so the run returns
                // instead of waiting for a click.
                host.Gui.Store.DialogResults.Enqueue(JalvoVan.Std.Interop.JalvoVan.SmGUISrv.ModalResultEnum.MrOK);
                Assert.Equal(failure, Run(ui, host, ReportsHost.Selection()));
                // Assert.Single checks that exactly one message was shown and returns it for the
                // text comparison.
                Assert.Equal("No object is selected.", Assert.Single(host.Gui.Store.Messages));
            }
        }

        /// <summary>
        /// Builds the tree T-1 over U-1 and A-1, U-1 over A-1, A-1 over B-1 and S-1, and B-1 over
        /// S-2 and the washer S-3. A-1 is therefore reachable from T-1 by two paths. Only U-1 has
        /// state 2; the others that set a state use 1. The screw and nut are standard parts, and
        /// only the screw is flagged as a long-lead item.
        /// </summary>
        static ReportsHost Structure(out ISmObject a, out ISmObject b)
        {
            ReportsHost host = new ReportsHost();
            ISmObject t = host.Object(ReportsHost.Part, 5, "Top", "TDMX_ID", "T-1", "STATE", 1);
            ISmObject u = host.Object(ReportsHost.Part, 6, "Unit", "TDMX_ID", "U-1", "STATE", 2);
            a = host.Object(ReportsHost.Part, 1, "Assembly", "TDMX_ID", "A-1", "STATE", 1);
            b = host.Object(ReportsHost.Part, 2, "Bracket", "TDMX_ID", "B-1", "STATE", 1);
            ISmObject s = host.Object(ReportsHost.StdPart, 3, "Screw", "TDMX_ID", "S-1", "STATE", 1, "TDMX_LONG_LEAD_ITEM", 1);
            ISmObject s2 = host.Object(ReportsHost.StdPart, 4, "Nut", "TDMX_ID", "S-2", "STATE", 1, "TDMX_LONG_LEAD_ITEM", 0);
            host.Link(t, u); host.Link(u, a); host.Link(t, a); host.Link(a, b); host.Link(a, s); host.Link(b, s2);
            // This link takes an extra argument of 2, and the washer S-3 is missing from every
            // expected row list below, so the reports leave it out.
            host.Link(b, host.Object(ReportsHost.StdPart, 7, "Washer", "TDMX_ID", "S-3"), 2);
            return host;
        }

        /// <summary>
        /// Returns the root's child elements with the given name. Table names with spaces are
        /// XML-encoded, so "Top Items" is looked up as "Top_x0020_Items".
        /// </summary>
        static XmlNodeList Rows(string file, string table)
        {
            XmlDocument report = new XmlDocument();
            report.Load(file);
            return report.DocumentElement.SelectNodes(table);
        }

        [Fact]
        public void TopItemsReportListsTheTopsAboveTheItemOnce()
        {
            ISmObject a, b;
            using (ReportsHost host = Structure(out a, out b))
            {
                host.Setting("TopItemsReport", "Header", true, "TDMX_ID;TDM_NAME");
                host.Setting("TopItemsReport", "Table1", true, "TDMX_ID;TDM_NAME;STATE", "Top Items");
                host.Setting("StandardReports", "TopItemsReport", false, "FALSE;FALSE");
                // Output files are named after the selected item's TDMX_ID, here B-1.
                string file = ReportsHost.ReportFile("B-1", "TopItemsReport", ".xml");
                File.Delete(file);

                Assert.Equal(ErrorCodeEnum.OK, Run(typeof(TopItemsReportUI), host, ReportsHost.Selection(b)));
                Assert.Empty(host.Gui.Store.Messages);

                // B-1 sits under A-1, which is reached from T-1 both directly and through U-1. The
                // top item is still expected in only one row.
                XmlNodeList rows = Rows(file, "Top_x0020_Items");
                Assert.Equal(1, rows.Count);
                Assert.Equal("T-1", rows[0]["TDMX_ID"].InnerText);
                Assert.Equal("B-1", Rows(file, "Header")[0]["TDMX_ID"].InnerText);
            }
        }

        [Fact]
        public void DrawingListReportListsTheItemsDrawingsDirectAndThroughTheirModels()
        {
            ISmObject a, b;
            using (ReportsHost host = Structure(out a, out b))
            {
                SmMetaInfoClass meta = host.Session.MetaInfoObject;
                // Model and Drawing get both mechanisms, Sketch gets only file control, and Note
                // gets none.
                int cad = meta.DefineMechanism(8, "CAD").Id, fileControl = meta.DefineMechanism(9, "FILE_CONTROL").Id;
                SmClassClass documents = meta.DefineClass(160, "Documents", "TDMX_DOCUMENTS", ClassTypeEnum.CTE_ABSTRACT);
                documents.Specific.Add(new SmClassAttributeClass { Name = "TDM_NAME", ExternalName = "Name" });
                meta.DefineClass(161, "Model", "TDMX_MODEL", ClassTypeEnum.SM_CLASS_NORMAL, 160).Mechanisms.AddRange(new[] { cad, fileControl });
                meta.DefineClass(162, "Drawing", "TDMX_DRAWING", ClassTypeEnum.SM_CLASS_NORMAL, 160).Mechanisms.AddRange(new[] { cad, fileControl });
                meta.DefineClass(163, "Sketch", "TDMX_SKETCH", ClassTypeEnum.SM_CLASS_NORMAL, 160).Mechanisms.Add(fileControl);
                meta.DefineClass(164, "Note", "TDMX_NOTE", ClassTypeEnum.SM_CLASS_NORMAL, 160);
                SmClassClass specDep = meta.DefineClass(170, "Spec Dep", "TDM_SPECIFICATION_DEP", ClassTypeEnum.SM_CLASS_LINK);
                specDep.FromClassId = ReportsHost.Item; specDep.ToClassId = 160;
                SmClassClass cadStructure = meta.DefineClass(171, "CAD Structure", "TDM_CAD_STRUCTURE", ClassTypeEnum.SM_CLASS_LINK);
                cadStructure.FromClassId = 160; cadStructure.ToClassId = 160;
                meta.ClassStates[160] = new System.Collections.Generic.List<ISmObject> { host.Object(ReportsHost.State, 3, "Released") };
                // Picks the link class from the first end: a part as the first end gives the
                // item-to-document link (170), and any other class gives the document-to-document
                // CAD structure link (171).
                Action<short, int, short, int> link = (c1, o1, c2, o2) => host.Object(c1 == ReportsHost.Part ? (short)170 : (short)171, 0, null, "CLASS_ID1", c1, "OBJECT_ID1", o1, "CLASS_ID2", c2, "OBJECT_ID2", o2);
                host.Object(161, 1, "Model A"); host.Object(162, 2, "Drawing A"); host.Object(163, 3, "Sketch B"); host.Object(164, 4, "Note B");
                // A-1 links to Model A, which Drawing A is linked to. B-1 links to Sketch B and
                // Note B.
                link(ReportsHost.Part, 1, 161, 1); link(162, 2, 161, 1); link(ReportsHost.Part, 2, 163, 3); link(ReportsHost.Part, 2, 164, 4);
                host.Setting("DrawingListReport", "Header", true, "TDMX_ID");
                host.Setting("DrawingListReport", "Table1", true, "TDM_NAME;P.TDMX_ID");
                host.Setting("StandardReports", "DrawingListReport", false, "FALSE;FALSE", "-1", "False", "3");
                string file = ReportsHost.ReportFile("A-1", "DrawingListReport", ".xml");
                File.Delete(file);

                Assert.Equal(ErrorCodeEnum.smcOK, Run(typeof(DrawingListUI), host, ReportsHost.Selection(a)));

                Assert.Empty(host.Gui.Store.Messages);
                // The expected rows hold Sketch B, reached through the child B-1, and Drawing A,
                // reached through Model A, with B-1's row first. Neither Model A nor Note B is
                // expected.
                Assert.Equal(new[] { "Sketch B B-1", "Drawing A A-1" }, Rows(file, "Table1").Cast<XmlNode>().Select(r => r["TDM_NAME"].InnerText + " " + r["P.TDMX_ID"].InnerText));
            }
        }

        [Fact]
        public void MultiLevelBOMReportListsTheStructureInTheActiveViewWithLevels()
        {
            ISmObject a, b;
            using (ReportsHost host = Structure(out a, out b))
            {
                host.Setting("MultiLevelBOMReport", "Header", true, "TDMX_ID");
                host.Setting("MultiLevelBOMReport", "Table1", true, "TDMX_ID;L.TDM_QUANTITY");
                host.Setting("StandardReports", "MultiLevelBOMReport", false, "FALSE;FALSE", "-1", "0");
                string file = ReportsHost.ReportFile("A-1", "MultiLevelBOMReport", ".xml");
                File.Delete(file);

                // This report returns ERR_SUCCESS, while other reports in this file return OK,
                // smcOK, NoError or Success.
                Assert.Equal(ErrorCodeEnum.ERR_SUCCESS, Run(typeof(MultiLevelBOMReportUI), host, ReportsHost.Selection(a)));

                Assert.Empty(host.Gui.Store.Messages);
                // The rows run depth-first from the selected item at level 0. B-1's subtree (S-2
                // at level 2) comes before A-1's other child S-1, and the washer under B-1 is
                // absent.
                Assert.Equal(new[] { "0 A-1", "1 B-1", "2 S-2", "1 S-1" }, Rows(file, "Table1").Cast<XmlNode>().Select(r => r["LEVEL"].InnerText + " " + r["TDMX_ID"].InnerText));
            }
        }

        [Fact]
        public void ReportDialogHeaderShowsTheItemsId()
        {
            using (ReportsHost host = new ReportsHost())
                Assert.Equal("A-1", new JalvoVan.Std.Reports.StandardReportsDataSource(host.Session, host.Object(ReportsHost.Part, 1, "Assembly", "TDMX_ID", "A-1")).Item.Id);
        }

        [Fact]
        public void ItemByStateReportListsTheChildrenInTheCheckedStates()
        {
            ISmObject a, b;
            using (ReportsHost host = Structure(out a, out b))
            {
                host.Setting("ItemsByStateReport", "Header", true, "TDMX_ID");
                host.Setting("ItemsByStateReport", "Table1-Detailed", true, "TDMX_ID;L.TDM_QUANTITY;P.TDMX_ID");
                host.Setting("ItemsByStateReport", "Table1-Summary", true, "TDMX_ID");
                host.Setting("StandardReports", "ItemsByStateReport", false, "FALSE;FALSE", "-1", "False;False", "1", "");
                // Structure does not hand back U-1, so it is fetched from the store by class and
                // id 6.
                ISmObject u = host.Session.ObjectStore.RetrieveObject(ReportsHost.Part, 6);
                string file = ReportsHost.ReportFile("U-1", "ItemsByStateReport", ".xml");
                File.Delete(file);

                Assert.Equal(ErrorCodeEnum.NoError, Run(typeof(ItemByStateReportUI), host, ReportsHost.Selection(u)));

                Assert.Empty(host.Gui.Store.Messages);
                // Unlike the multi-level BOM report, the selected U-1 has no row of its own.
                // Levels count from U-1's children at 1, and P.TDMX_ID holds each row's parent,
                // for example S-2 under B-1 at level 3.
                Assert.Equal(new[] { "1 A-1 U-1", "2 B-1 A-1", "3 S-2 B-1", "2 S-1 A-1" },
                    Rows(file, "Table1-Detailed").Cast<XmlNode>().Select(r => r["LEVEL"].InnerText + " " + r["TDMX_ID"].InnerText + " " + r["P.TDMX_ID"].InnerText));
            }
        }

        [Fact]
        public void ItemRelatedInformationReportListsTheObjectsOfEachConfiguredLinkClass()
        {
            ISmObject a, b;
            using (ReportsHost host = Structure(out a, out b))
            {
                SmMetaInfoClass meta = host.Session.MetaInfoObject;
                meta.DefineClass(160, "Document", "TDMX_DOCUMENTS", ClassTypeEnum.SM_CLASS_NORMAL).Specific.Add(new SmClassAttributeClass { Name = "TDM_NAME", ExternalName = "Name" });
                SmClassClass specDep = meta.DefineClass(161, "Spec Dep", "TDM_SPECIFICATION_DEP", ClassTypeEnum.SM_CLASS_LINK);
                specDep.FromClassId = ReportsHost.Item; specDep.ToClassId = 160;
                // The link class carries a mechanism with its own table name, while the
                // view-context mechanism is only defined.
                specDep.Mechanisms.Add(meta.DefineMechanism(6, "TDM_SPECIFICATION_DEP").Id);
                meta.DefineMechanism(7, "TDM_PROD_VIEW_CNTXT");
                ISmObject spec = host.Object(160, 1, "Spec sheet");
                // This sheet is not linked to A-1, so the single expected row proves that only
                // linked documents are listed.
                host.Object(160, 2, "Other sheet");
                host.Object(161, 0, null, "CLASS_ID1", a.ClassId, "OBJECT_ID1", a.ObjectId, "CLASS_ID2", spec.ClassId, "OBJECT_ID2", spec.ObjectId);
                host.Setting("ItemRelatedInformationReport", "Header", true, "TDMX_ID;TDM_NAME");
                // The table setting is keyed by the link class name "Spec Dep", which becomes the
                // element Spec_x0020_Dep in the output.
                host.Setting("ItemRelatedInformationReport", "Spec Dep", true, "TDM_NAME");
                host.Setting("StandardReports", "ItemRelatedInformationReport", false, "FALSE;FALSE");
                string file = ReportsHost.ReportFile("A-1", "ItemRelatedInformationReport", ".xml");
                File.Delete(file);

                Assert.Equal(ErrorCodeEnum.NoError, Run(typeof(ItemRelatedInformationUI), host, ReportsHost.Selection(a)));

                Assert.Empty(host.Gui.Store.Messages);
                Assert.Equal("Spec sheet", Assert.Single(Rows(file, "Spec_x0020_Dep").Cast<XmlNode>())["TDM_NAME"].InnerText);
            }
        }

        [Fact]
        public void ECRInformationReportListsTheECOsAndSignOffsOfTheChangeRequest()
        {
            using (ReportsHost host = new ReportsHost())
            {
                SmMetaInfoClass meta = host.Session.MetaInfoObject;
                SmClassClass change = meta.DefineClass(129, "Change", "TDM_CHANGES", ClassTypeEnum.CTE_ABSTRACT);
                foreach (string a in new[] { "TDM_ID", "TDM_NAME", "TDM_DESCRIPTION" })
                    change.Specific.Add(new SmClassAttributeClass { Name = a, ExternalName = a, AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING });
                meta.DefineClass(130, "ECR", "TDM_ECR", ClassTypeEnum.SM_CLASS_NORMAL, 129);
                meta.DefineClass(131, "ECO", "TDM_ECO", ClassTypeEnum.SM_CLASS_NORMAL, 129);
                SmClassClass ecrEco = meta.DefineClass(132, "ECR-ECO", "TDM_ECR_ECO", ClassTypeEnum.SM_CLASS_LINK);
                ecrEco.FromClassId = 130; ecrEco.ToClassId = 131;
                meta.DefineClass(120, "ECR Folder", "TDM_FOLDERS", ClassTypeEnum.SM_CLASS_NORMAL, 129);
                meta.DefineClass(140, "Users", "USERS", ClassTypeEnum.ClassType_InternalClass).Specific.Add(new SmClassAttributeClass { Name = "TDM_NAME", ExternalName = "User" });
                meta.DefineClass(150, "Role", "TDM_SF_NODES", ClassTypeEnum.ClassType_InternalClass, 129).Mechanisms.Add(meta.DefineMechanism(5, "SF_NODE").Id);
                ISmObject ecr = host.Object(130, 1, "ECR-7", "TDM_ID", "ECR-7", "TDM_DESCRIPTION", "Stronger bracket");
                ISmObject eco = host.Object(131, 2, "ECO-3", "TDM_ID", "ECO-3");
                // Joins ECR-7 to ECO-3 through the ECR-ECO link class, which gives the ECO table
                // its one row.
                host.Object(132, 0, null, "CLASS_ID1", (short)130, "OBJECT_ID1", 1, "CLASS_ID2", (short)131, "OBJECT_ID2", 2);
                JalvoVan.Std.Interop.JalvoVan.SmartFlow.SmFlowStoreClass flow = new JalvoVan.Std.Interop.JalvoVan.SmartFlow.SmFlowStoreClass(host.Session);
                // The process history entry pairs a role object (class 150, which has the SF_NODE
                // mechanism) with the user who executed it.
                flow.AddProcess(130, 1, "ECR process").History.Add(new JalvoVan.Std.Interop.JalvoVan.SmartFlow.SmProcessHistoryItemClass
                    { SmObject = host.Object(150, 1, "Reviewer"), Executor = host.Object(140, 1, "jdoe"), Date = DateTime.Today });
                // The flow store is registered under this service key so the report can look it up
                // in the session.
                host.Session.Services["SmartFlow.SmFlowStore"] = flow;
                host.Setting("ECMsetting", "ECRfolders", true, "Drawings", "ECR Folder");
                host.Setting("StandardReports", "ECO", true, null, "ECO");
                host.Setting("StandardReports", "ECR", true, null, "ECR");
                foreach (string[] table in new[] { new[] { "Header", "TDM_ID" }, new[] { "General", "TDM_ID;TDM_DESCRIPTION" }, new[] { "Impact", "TDM_DESCRIPTION" },
                    new[] { "Drawings", "TDM_NAME" }, new[] { "ECO", "TDM_ID" }, new[] { "Signoffs", "TDM_NAME;P.TDM_NAME" } })
                    host.Setting("ECRInformationReport", table[0], true, table[1]);
                host.Setting("StandardReports", "ECRInformationReport", false, "FALSE;FALSE");
                string file = ReportsHost.ReportFile("ECR-7", "ECRInformationReport", ".xml");
                File.Delete(file);

                Assert.Equal(ErrorCodeEnum.smcOK, Run(typeof(ECRInformationUI), host, ReportsHost.Selection(ecr)));

                Assert.Empty(host.Gui.Store.Messages);
                Assert.Equal("Stronger bracket", Rows(file, "General")[0]["TDM_DESCRIPTION"].InnerText);
                Assert.Equal("ECO-3", Assert.Single(Rows(file, "ECO").Cast<XmlNode>())["TDM_ID"].InnerText);
                XmlNode signoff = Assert.Single(Rows(file, "Signoffs").Cast<XmlNode>());
                // In a sign-off row, TDM_NAME is the executor's user name and P.TDM_NAME is the
                // role's name.
                Assert.Equal(new[] { "jdoe", "Reviewer" }, new[] { signoff["TDM_NAME"].InnerText, signoff["P.TDM_NAME"].InnerText });
            }
        }

        [Fact]
        public void StandardItemsInBOMReportListsTheStandardPartsByLevelAndOpensItInExcel()
        {
            ISmObject a, b;
            using (ReportsHost host = Structure(out a, out b))
            {
                // Names Std Part as the standard item class, so only the screw, nut and washer
                // qualify.
                host.Setting("StandardReports", "Standard Item", true, null, "Std Part");
                host.Setting("StandardItemsInBOMReport", "Header", true, "TDMX_ID;TDM_NAME");
                host.Setting("StandardItemsInBOMReport", "Table1-Detailed", true, "TDMX_ID;TDM_NAME;L.TDM_QUANTITY;P.TDMX_ID");
                host.Setting("StandardItemsInBOMReport", "Table1-Summary", true, "TDMX_ID;TDM_NAME");
                // Unlike the other tests, the second value here is TRUE, and this test alone
                // expects an .xls file next to the .xml.
                host.Setting("StandardReports", "StandardItemsInBOMReport", false, "FALSE;TRUE");
                Microsoft.Office.Interop.Excel.ApplicationClass.Macros["OpenXML"] = (app, args) => app.Workbooks.OpenXML((string)args[0]);
                string file = ReportsHost.ReportFile("A-1", "StandardItemsInBOMReport", ".xml");
                File.Delete(file);

                Assert.Equal(ErrorCodeEnum.Success, Run(typeof(StandardItemsInBOMReportUI), host, ReportsHost.Selection(a)));
                Assert.Empty(host.Gui.Store.Messages);

                XmlNodeList rows = Rows(file, "Table1-Detailed");
                Assert.Equal(2, rows.Count);
                // Standard parts come in tree order with their level and parent: S-2 at level 2
                // under B-1, then S-1 at level 1 under A-1. The washer S-3 is not listed.
                Assert.Equal(new[] { "2", "S-2", "B-1" }, new[] { rows[0]["LEVEL"].InnerText, rows[0]["TDMX_ID"].InnerText, rows[0]["P.TDMX_ID"].InnerText });
                Assert.Equal(new[] { "1", "S-1", "A-1" }, new[] { rows[1]["LEVEL"].InnerText, rows[1]["TDMX_ID"].InnerText, rows[1]["P.TDMX_ID"].InnerText });
                Assert.True(File.Exists(ReportsHost.ReportFile("A-1", "StandardItemsInBOMReport", ".xls")));
            }
        }

        [Fact]
        public void ItemHistoryReportListsTheRevisionsCreatedInTheDateRange()
        {
            using (ReportsHost host = new ReportsHost())
            {
                ISmObject r1 = host.Object(ReportsHost.Part, 1, "Bracket", "TDMX_ID", "B-1", "REVISION", "A", "CREATION_DATE", new DateTime(2024, 1, 10));
                // Created late on the last day of the range, yet still expected, so the end day
                // counts in full rather than stopping at midnight.
                ISmObject r2 = host.Object(ReportsHost.Part, 2, "Bracket", "TDMX_ID", "B-1", "REVISION", "B", "CREATION_DATE", new DateTime(2024, 3, 31, 17, 0, 0));
                ISmObject r3 = host.Object(ReportsHost.Part, 3, "Bracket", "TDMX_ID", "B-1", "REVISION", "C", "CREATION_DATE", new DateTime(2024, 5, 2));
                SmObjectStoreClass store = (SmObjectStoreClass)host.Session.ObjectStore;
                // Chains the three revisions so the report can walk from the selected latest
                // revision back through the older ones.
                store.AddRevision(r1, r2); store.AddRevision(r2, r3);
                host.Setting("ItemHistoryReport", "Header", true, "TDMX_ID");
                host.Setting("ItemHistoryReport", "Table1", true, "REVISION");
                // The range runs from the start of the year to the day r2 was created. It is
                // written with ToShortDateString so it matches the current culture's date format.
                host.Setting("StandardReports", "ItemHistoryReport", false, "FALSE;FALSE", "1", new DateTime(2024, 1, 1).ToShortDateString(), new DateTime(2024, 3, 31).ToShortDateString());
                string file = ReportsHost.ReportFile("B-1", "ItemHistoryReport", ".xml");
                File.Delete(file);

                Assert.Equal(ErrorCodeEnum.NoError, Run(typeof(ItemHistoryUI), host, ReportsHost.Selection(r3)));

                Assert.Empty(host.Gui.Store.Messages);
                // Revision C lies after the range and is left out. The remaining revisions are
                // listed newest first.
                Assert.Equal(new[] { "B", "A" }, Rows(file, "Table1").Cast<XmlNode>().Select(r => r["REVISION"].InnerText));
            }
        }

        [Fact]
        public void PartListReportListsTheDirectChildrenInTheActiveView()
        {
            ISmObject a, b;
            using (ReportsHost host = Structure(out a, out b))
            {
                // No document objects are created, so only the Part table's rows are checked.
                host.Session.MetaInfoObject.DefineClass(160, "Documents", "TDMX_DOCUMENTS", ClassTypeEnum.CTE_ABSTRACT).Specific.Add(new SmClassAttributeClass { Name = "TDM_NAME", ExternalName = "Name" });
                host.Setting("PartsListReport", "Header", true, "TDMX_ID");
                host.Setting("PartsListReport", "Part", true, "TDMX_ID;L.TDM_QUANTITY");
                host.Setting("PartsListReport", "Drawing", true, "TDM_NAME");
                host.Setting("StandardReports", "PartsListReport", false, "FALSE;FALSE", "False", "False", "");
                ISmObject top = host.Session.ObjectStore.RetrieveObject(ReportsHost.Part, 5);
                string file = ReportsHost.ReportFile("T-1", "PartsListReport", ".xml");
                File.Delete(file);

                ErrorCodeEnum code = Run(typeof(PartListUI), host, ReportsHost.Selection(top));
                Assert.Empty(host.Gui.Store.Messages);
                Assert.Equal(ErrorCodeEnum.OK, code);
                // Only T-1's direct children appear, each with its link quantity. A-1 is listed
                // once as T-1's direct child even though it also sits under U-1.
                Assert.Equal(new[] { "U-1 1", "A-1 1" }, Rows(file, "Part").Cast<XmlNode>().Select(r => r["TDMX_ID"].InnerText + " " + r["L.TDM_QUANTITY"].InnerText));
            }
        }

        /// <summary>
        /// The ECR classes (open status 1, closed 2, reason 1) and the settings of the related-ECRs report with those ECR
        /// folders; gives the action that puts an ECR of that status on an item through an affected folder of that name.
        /// </summary>
        static Action<ISmObject, string, string, int> RelatedECRs(ReportsHost host, string ecrFolders)
        {
            // Builds the change-request model used by the related-ECR tests. The status and reason
            // lookups back the two referenced attributes. Items reach an ECR through two links:
            // item to folder (Affected), then folder to ECR (Folder of).
            SmMetaInfoClass meta = host.Session.MetaInfoObject;
            meta.DefineClass(910, "Flow Status", "TDM_FLOW_STATUS", ClassTypeEnum.ClassType_InternalLookUp);
            meta.DefineClass(911, "Reason", "TDM_REASON", ClassTypeEnum.ClassType_InternalLookUp);
            SmClassClass change = meta.DefineClass(129, "Change", "TDM_CHANGES", ClassTypeEnum.CTE_ABSTRACT);
            change.Specific.Add(new SmClassAttributeClass { Name = "TDM_ID", ExternalName = "TDM_ID", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING });
            change.Specific.Add(new SmClassAttributeClass { Name = "TDMX_FLOW_PROCESS_STATUS", ExternalName = "Status", ReferencedClassId = 910 });
            change.Specific.Add(new SmClassAttributeClass { Name = "TDMX_REASON_FOR_CHANG1", ExternalName = "Reason", ReferencedClassId = 911 });
            meta.DefineClass(130, "ECR", "TDM_ECR", ClassTypeEnum.SM_CLASS_NORMAL, 129);
            meta.DefineClass(120, "ECR Folder", "TDM_FOLDERS", ClassTypeEnum.SM_CLASS_NORMAL, 129);
            SmClassClass affected = meta.DefineClass(133, "Affected", "TDM_FOLDER_ITEMS", ClassTypeEnum.SM_CLASS_LINK);
            affected.FromClassId = ReportsHost.Item; affected.ToClassId = 120;
            SmClassClass folderOf = meta.DefineClass(134, "Folder of", "TDM_ECR_FOLDERS", ClassTypeEnum.SM_CLASS_LINK);
            folderOf.FromClassId = 120; folderOf.ToClassId = 130;
            // Status ids 1 and 2 become Open and Closed, and reason id 1 is Cost. The returned
            // action stores these ids on each ECR.
            host.Object(910, 1, "Open"); host.Object(910, 2, "Closed"); host.Object(911, 1, "Cost");
            host.Setting("ECMsetting", "ECRfolders", true, ecrFolders, "ECR Folder");
            host.Setting("StandardReports", "ECR", true, null, "ECR");
            host.Setting("RelatedECRsInBOMReport", "ECRFolders", true, "Affected Items");
            host.Setting("RelatedECRsInBOMReport", "Header", true, "TDMX_ID");
            host.Setting("RelatedECRsInBOMReport", "Table1", true, "TDM_ID;P.TDMX_ID");
            host.Setting("StandardReports", "RelatedECRsInBOMReport", false, "FALSE;FALSE", "-1", "1", "");
            // The output file is deleted here, so the tests that use this helper do not delete it
            // themselves.
            File.Delete(ReportsHost.ReportFile("A-1", "RelatedECRsInBOMReport", ".xml"));
            return (item, id, folder, status) =>
            {
                // Each call creates a new folder and ECR. The folder's TDM_ID joins the ECR id and
                // the folder name, such as "ECR-7 Affected Items".
                ISmObject f = host.Object(120, 0, null, "TDM_ID", id + " " + folder);
                ISmObject e = host.Object(130, 0, id, "TDM_ID", id, "TDMX_FLOW_PROCESS_STATUS", status, "TDMX_REASON_FOR_CHANG1", 1);
                host.Object(133, 0, null, "CLASS_ID1", item.ClassId, "OBJECT_ID1", item.ObjectId, "CLASS_ID2", f.ClassId, "OBJECT_ID2", f.ObjectId);
                host.Object(134, 0, null, "CLASS_ID1", f.ClassId, "OBJECT_ID1", f.ObjectId, "CLASS_ID2", e.ClassId, "OBJECT_ID2", e.ObjectId);
            };
        }

        [Fact]
        public void RelatedECRsInBOMReportListsTheOpenECRsWhoseAffectedFoldersHoldItemsOfTheBOM()
        {
            ISmObject a, b;
            using (ReportsHost host = Structure(out a, out b))
            {
                Action<ISmObject, string, string, int> ecr = RelatedECRs(host, "Affected Items;Reference");
                ecr(b, "ECR-7", "Affected Items", 1);
                // The ECR on S-1 has status 2 (Closed), and the ECR on S-2 goes through the
                // Reference folder, which the report's ECRFolders setting does not name. Only
                // ECR-7 is expected.
                ecr(host.Session.ObjectStore.RetrieveObject(ReportsHost.StdPart, 3), "ECR-8", "Affected Items", 2);
                ecr(host.Session.ObjectStore.RetrieveObject(ReportsHost.StdPart, 4), "ECR-9", "Reference", 1);
                string file = ReportsHost.ReportFile("A-1", "RelatedECRsInBOMReport", ".xml");

                ErrorCodeEnum code = Run(typeof(RelatedECRsInBOMUI), host, ReportsHost.Selection(a));

                Assert.Empty(host.Gui.Store.Messages);
                Assert.Equal(ErrorCodeEnum.Success, code);
                Assert.Equal(new[] { "ECR-7 B-1" }, Rows(file, "Table1").Cast<XmlNode>().Select(r => r["TDM_ID"].InnerText + " " + r["P.TDMX_ID"].InnerText));
            }
        }

        [Fact]
        public void RelatedECRsInBOMReportListsTheECRsOfItemsOfEverySubclass()
        {
            ISmObject a, b;
            using (ReportsHost host = Structure(out a, out b))
            {
                // An open ECR on the part B-1 and one on the standard part S-1: two subclasses of the items.
                Action<ISmObject, string, string, int> ecr = RelatedECRs(host, "Affected Items");
                ecr(b, "ECR-7", "Affected Items", 1);
                ecr(host.Session.ObjectStore.RetrieveObject(ReportsHost.StdPart, 3), "ECR-8", "Affected Items", 1);
                string file = ReportsHost.ReportFile("A-1", "RelatedECRsInBOMReport", ".xml");
                // Answers an error message, if one comes, instead of waiting for a click.
                host.Gui.Store.DialogResults.Enqueue(JalvoVan.Std.Interop.JalvoVan.SmGUISrv.ModalResultEnum.MrOK);

                Assert.Equal(ErrorCodeEnum.Success, Run(typeof(RelatedECRsInBOMUI), host, ReportsHost.Selection(a)));

                Assert.Empty(host.Gui.Store.Messages);
                // Rows are sorted before the comparison, so the test fixes which ECRs appear but
                // not the order the report writes them in.
                Assert.Equal(new[] { "ECR-7 B-1", "ECR-8 S-1" }, Rows(file, "Table1").Cast<XmlNode>().Select(r => r["TDM_ID"].InnerText + " " + r["P.TDMX_ID"].InnerText).OrderBy(r => r));
            }
        }
    }
}
