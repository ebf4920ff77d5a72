using System;
using System.IO;
using System.Reflection;
using System.Xml;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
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
            ErrorCodeEnum code = (ErrorCodeEnum)report.Invoke(entry, new object[] { host.Session, selection });
            Console.WriteLine(string.Join("|", host.Gui.Store.Messages));
            return code;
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
                Assert.Equal(failure, Run(ui, host, ReportsHost.Selection()));
                Assert.Single(host.Gui.Store.Messages);
            }
        }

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
            host.Link(b, host.Object(ReportsHost.StdPart, 7, "Washer", "TDMX_ID", "S-3"), 2);
            return host;
        }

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
                string file = ReportsHost.ReportFile("B-1", "TopItemsReport", ".xml");
                File.Delete(file);

                Assert.Equal(ErrorCodeEnum.OK, Run(typeof(TopItemsReportUI), host, ReportsHost.Selection(b)));
                Assert.Empty(host.Gui.Store.Messages);

                XmlNodeList rows = Rows(file, "Top_x0020_Items");
                Assert.Equal(1, rows.Count);
                Assert.Equal("T-1", rows[0]["TDMX_ID"].InnerText);
                Assert.Equal("B-1", Rows(file, "Header")[0]["TDMX_ID"].InnerText);
            }
        }

        [Fact]
        public void StandardItemsInBOMReportListsTheStandardPartsByLevelAndOpensItInExcel()
        {
            ISmObject a, b;
            using (ReportsHost host = Structure(out a, out b))
            {
                host.Setting("StandardReports", "Standard Item", true, null, "Std Part");
                host.Setting("StandardItemsInBOMReport", "Header", true, "TDMX_ID;TDM_NAME");
                host.Setting("StandardItemsInBOMReport", "Table1-Detailed", true, "TDMX_ID;TDM_NAME;L.TDM_QUANTITY;P.TDMX_ID");
                host.Setting("StandardItemsInBOMReport", "Table1-Summary", true, "TDMX_ID;TDM_NAME");
                host.Setting("StandardReports", "StandardItemsInBOMReport", false, "FALSE;TRUE");
                Microsoft.Office.Interop.Excel.ApplicationClass.Macros["OpenXML"] = (app, args) => app.Workbooks.OpenXML((string)args[0]);
                string file = ReportsHost.ReportFile("A-1", "StandardItemsInBOMReport", ".xml");
                File.Delete(file);

                Assert.Equal(ErrorCodeEnum.Success, Run(typeof(StandardItemsInBOMReportUI), host, ReportsHost.Selection(a)));
                Assert.Empty(host.Gui.Store.Messages);

                XmlNodeList rows = Rows(file, "Table1-Detailed");
                Assert.Equal(2, rows.Count);
                Assert.Equal(new[] { "1", "S-1", "A-1" }, new[] { rows[0]["LEVEL"].InnerText, rows[0]["TDMX_ID"].InnerText, rows[0]["P.TDMX_ID"].InnerText });
                Assert.Equal(new[] { "2", "S-2", "B-1" }, new[] { rows[1]["LEVEL"].InnerText, rows[1]["TDMX_ID"].InnerText, rows[1]["P.TDMX_ID"].InnerText });
                Assert.True(File.Exists(ReportsHost.ReportFile("A-1", "StandardItemsInBOMReport", ".xls")));
            }
        }
    }
}
