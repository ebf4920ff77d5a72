/*
 * Tests the designer's layout host on one small profile card. The card has a single tab, two rows
 * of two cells, text box A, label B and a hooks section. Load builds a host from a new
 * DesignSurfaceManager and loads the card under id 5. Select sets the selection through the
 * surface's ISelectionService, which the host's merge, split and row-delete commands then act on.
 * Cells and Control look components up in the designer container. The tests cover merge and split
 * results, row deletion, tab order, missing attributes, schema rejection and duplicate tab names.
 */
using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;
using DesignSurfaceManager = JalvoVan.Std.Application.UnifiedFormDesigner.Logic.DesignSurfaceManager;
using Xunit;

namespace Enterprise.Tests.Part096
{
    public class HostControlTests
    {
        /// <summary>
        /// Row 0 holds A and an empty cell, and row 1 holds B and an empty cell, so the host starts
        /// with four cells.
        /// </summary>
        const string Card = "<profileCard id='5' xmlns='http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0'><tabs><tab id='T'><caption>T</caption><table><Rows>" +
            "<row><cells><cell><control id='A'><type>TextBox</type><attributeName>CN_ID</attributeName><font><font-size>9</font-size></font></control></cell><cell /></cells></row>" +
            "<row><cells><cell><control id='B'><type>Label</type><caption>B</caption></control></cell><cell /></cells></row>" +
            "</Rows></table></tab></tabs><hooks><hook><type>js</type></hook></hooks></profileCard>";

        static HostControl Load(string xml)
        {
            var host = new DesignSurfaceManager(true, null, -1).GetNewHost(false);
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            host.LoadProfileCard(5, doc);
            return host;
        }

        static void Select(HostControl host, params object[] components)
        {
            ((ISelectionService)host.DesignSurface.GetService(typeof(ISelectionService))).SetSelectedComponents(components);
        }

        static VCCell[] Cells(HostControl host) { return host.DesignerHost.Container.Components.OfType<VCCell>().ToArray(); }
        static DsControlBase Control(HostControl host, string id) { return host.DesignerHost.Container.Components.OfType<DsControlBase>().Single(c => c.Id == id); }

        [Fact]
        public void CellsMergeOnlyAsAFilledRectangleWithOneControlAndSplitBack()
        {
            HostControl host = Load(Card);
            // In the container's order, empty[0] sits beside A and empty[1] beside B, as the
            // diagonal case below relies on.
            VCCell[] empty = Cells(host).Where(c => c.Control == null).ToArray();
            VCCell a = Control(host, "A").Cell, b = Control(host, "B").Cell;

            Select(host, a);
            Assert.Equal(MergeCellsResult.LessThanTwoCellsSelected, host.MergeSelectedCells());
            Select(host, a, b);
            // Both selected cells hold a control; a merge accepts at most one.
            Assert.Equal(MergeCellsResult.InvalidControlCount, host.MergeSelectedCells());
            Select(host, a, empty[1]);   // diagonal: the rectangle holds two cells not selected
            Assert.Equal(MergeCellsResult.NotInSameTableArea, host.MergeSelectedCells());
            Select(host, a, empty[0]);
            // A and the empty cell beside it fill a one-by-two rectangle, so they merge and four
            // cells become three.
            Assert.Equal(MergeCellsResult.Success, host.MergeSelectedCells());
            Assert.Equal(3, Cells(host).Length);

            XmlDocument saved = host.Save();
            var ns = new XmlNamespaceManager(saved.NameTable);
            ns.AddNamespace("p", HostControl.Namespace);
            // The merged cell is saved with a column span of 2.
            Assert.Equal("2", saved.SelectSingleNode("//p:cell[p:control/@id='A']/p:columnSpan", ns).InnerText);
            // what the designer does not edit is written back as loaded
            Assert.Equal("9", saved.SelectSingleNode("//p:control[@id='A']/p:font/p:font-size", ns).InnerText);
            Assert.NotNull(saved.SelectSingleNode("/p:profileCard/p:hooks/p:hook", ns));

            Select(host, b);
            // B's single cell is not merged, so there is nothing to split, and the result name is
            // kept as the code has it.
            Assert.Equal(SplitCellResult.SquareAreaSelected, host.SplitSelectedCells());
            Select(host, Control(host, "A"));
            // Selecting control A splits its merged cell back into two, giving four cells again.
            Assert.Equal(SplitCellResult.Success, host.SplitSelectedCells());
            Assert.Equal(4, Cells(host).Length);
        }

        [Fact]
        public void DeletingARowTakesItsControlsAndNeedsASelection()
        {
            HostControl host = Load(Card);
            Select(host);
            Assert.Throws<NoSelectionException>(() => host.DeleteSelectedRows());
            Select(host, Control(host, "A"));
            // Deleting A's row removes A itself and the row's two cells; B's row then moves up to
            // row 0.
            host.DeleteSelectedRows();
            Assert.Equal(new[] { "B" }, host.DesignerHost.Container.Components.OfType<DsControlBase>().Select(c => c.Id));
            Assert.Equal(2, Cells(host).Length);
            Assert.Equal(0, ((TableLayoutPanel)Control(host, "B").Cell.Parent).GetCellPosition(Control(host, "B").Cell).Row);
        }

        [Fact]
        public void TabOrdersAndMissingAttributesFollowTheLayout()
        {
            HostControl host = Load(Card);
            // A is bound to CN_ID and B is a label, so nothing is missing yet.
            Assert.False(host.AttributesAreMissing());   // a label needs no attribute
            // Numbers the controls from 1000 in layout order: A in row 0 gets 1000 and B in row 1
            // gets 1001.
            host.ResetTabOrders(1000);
            Assert.Equal(new[] { 1000, 1001 }, new[] { Control(host, "A").TabOrder, Control(host, "B").TabOrder });
            // An empty attribute name counts as missing on a text box.
            Control(host, "A").AttributeName = "";
            Assert.True(host.AttributesAreMissing());
        }

        [Fact]
        public void ADocumentThatIsNoProfileCardIsRejected()
        {
            // Without the profile card namespace, the document fails schema validation while
            // loading.
            Assert.Throws<XmlSchemaValidationException>(() => Load("<profileCard id='5'><tabs /></profileCard>"));
        }

        [Fact]
        public void AddingATabTwiceUnderOneNameFails()
        {
            HostControl host = Load(Card);
            host.AddTab("Details");
            Assert.Throws<TabAlreadyExsistsException>(() => host.AddTab("Details"));
        }
    }
}
