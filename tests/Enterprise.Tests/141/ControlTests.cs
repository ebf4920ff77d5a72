/*
 * Checks the custom web controls, both rendered on a served page and driven directly. The page
 * test fetches Controls.aspx and checks each control's markup. It then posts back a tab-strip
 * click that carries the view state taken from the first response, and expects the other tab's
 * panel. The remaining tests build a Tree, TabSet, DropDownList or WebGrid in code. They raise
 * postback events or change properties, then inspect the resulting state or the HTML that Render
 * writes.
 */
using System;
using System.Data;
using System.IO;
using System.Web.UI;
using Enterprise.Tests.Part217;
using JalvoVan.Std.Web.UI.WebControls.CustomControls;
using JalvoVan.Std.Web.UI.WebControls.Tabs;
using JalvoVan.Std.Web.UI.WebControls.Tree;
using JalvoVan.Std.Web.UI.WebControls.TreeGrid.ColumnInfo;
using JalvoVan.Std.Web.UI.WebControls.WebGrid;
using Xunit;

namespace Enterprise.Tests.Part141
{
    public class ControlTests
    {
        /// <summary>
        /// Renders a control on its own, with no page, into a string so tests can search its HTML.
        /// </summary>
        private static string Render(Control control)
        {
            StringWriter text = new StringWriter();
            control.RenderControl(new HtmlTextWriter(text));
            return text.ToString();
        }

        [Fact]
        public void TheBuiltControlsRenderOnAPage()
        {
            int status;
            // The request sends no headers and no body, and the status comes back through the out
            // parameter.
            string page = WebApplication.Send("GET", "/Controls.aspx", new string[0], null, null, out status);
            Assert.Equal(200, status);
            // Tabs: the chosen tab's panel only, the other tab as a link.
            Assert.Contains(">General</a> <b>History</b>", page);
            Assert.Contains("history panel", page);
            Assert.DoesNotContain("general panel", page);
            // Tree: the expanded root shows its child.
            Assert.Contains("src=\"file.catservlet/resources/graphic/folder.gif\"/><a href=\"javascript:__doPostBack('Tree','click:P-100')\">Assembly P-100</a>", page);
            Assert.Contains("<div style=\"padding-left:16px\"><a href=\"javascript:__doPostBack('Tree','click:P-110')\">Bracket P-110</a>", page);
            // Tree grid: the first page of two rows, and the link to the second page.
            Assert.Contains("<a href=\"Views/Object/ProfileCard.aspx?CID=21&amp;OID=5\">WingRib.CATPart</a>", page);
            Assert.DoesNotContain("Wing rib review", page);
            Assert.Contains("<a href=\"javascript:__doPostBack('Documents','1')\">2</a>", page);
            // Date picker: enter scripts run before the dialog opens, change scripts only when it changed the date.
            Assert.Contains("value=\"2026-12-24\" name=\"Due$Date\"", page);
            Assert.Contains("onclick=\"saveDue();;var r=window.showModalDialog", page);
            Assert.Contains("if (modalDialogValueChanged==true){dueChanged();};modalDialogValueChanged=false;\"", page);
            // Read-only drop-down list: the selected text in a read-only box, the list hidden.
            Assert.Contains("<input type=\"text\" value=\"Document\" readonly=\"ReadOnly\" name=\"Kind$ReadOnlyText\"", page);

            // Clicking the other tab shows its panel instead.
            string viewState = System.Text.RegularExpressions.Regex.Match(page, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
            // __EVENTTARGET is the strip's unique id, with '$' escaped as %24. __EVENTARGUMENT 0
            // picks the first tab, General. The view state is escaped because it may contain '+',
            // '/' and '='.
            byte[] form = System.Text.Encoding.ASCII.GetBytes("__EVENTTARGET=Tabs%24MainTabStrip&__EVENTARGUMENT=0&__VIEWSTATE=" + Uri.EscapeDataString(viewState));
            page = WebApplication.Send("POST", "/Controls.aspx", new string[0], form, "application/x-www-form-urlencoded", out status);
            Assert.Equal(200, status);
            // After the post the two tabs swap roles: General is bold text, and History becomes
            // the postback link with argument 1.
            Assert.Contains("<b>General</b> <a href=\"javascript:__doPostBack('Tabs$MainTabStrip','1')\">History</a>", page);
            Assert.Contains("general panel", page);
            Assert.DoesNotContain("history panel", page);
        }

        [Fact]
        public void CheckedNodesStayInTheTreesSelectionUntilDeleted()
        {
            Tree tree = new Tree();
            INode root = tree.Roots.Add("R");
            root.Children.Add("A");
            root.Children[0].Children.Add("A1");
            root.Children.Add("B");
            // The test expects the descendants A1 and B in the selection, but not the root R
            // itself.
            root.CheckSubTree();
            Assert.True(tree.IsSelected("A1"));
            Assert.True(tree.IsSelected("B"));
            Assert.False(tree.IsSelected("R"));

            // Deleting A also takes its child A1 out of the tree and the selection. A click on the
            // deleted id throws instead of being ignored. Adding a root with the id B, still held
            // by a child node, is refused, so ids must be unique across levels.
            root.Children[0].Delete();
            Assert.Equal(1, root.Children.Count);
            Assert.Equal("B", root.Children[0].Id);
            Assert.False(tree.IsSelected("A1"));
            Assert.Null(tree.FindNode("A"));
            Assert.Throws<DeletedNodeInaccessibleException>(() => tree.RaisePostBackEvent("click:A"));
            Assert.Throws<ArgumentException>(() => tree.Roots.Add("B"));
        }

        [Fact]
        public void TheTreeShowsThePageOfRootsChosen()
        {
            Tree tree = new Tree();
            tree.AllowPaging = true;
            tree.PageSize = 2;
            for (int i = 1; i <= 5; i++) tree.Roots.Add("R" + i).Text = "Root " + i;
            int changedTo = -1;
            tree.PageIndexChanged += delegate(object sender, TreePageIndexChangedEventArgs e) { changedTo = e.NewPageIndex; };
            // Page indexes count from zero. With page size 2 and five roots, page 2 holds only R5,
            // the pager shows it as a bold 3, and PageIndexChanged reports 2.
            tree.RaisePostBackEvent("page:2");
            string html = Render(tree);
            Assert.Equal(2, changedTo);
            Assert.Contains("Root 5", html);
            Assert.DoesNotContain("Root 4", html);
            Assert.Contains("<b>3</b>", html);
        }

        [Fact]
        public void OnlyOneTabStaysOpen()
        {
            TabSet tabs = new TabSet();
            Tab first = tabs.Tabs.Add("First");
            Tab second = tabs.Tabs.Add("Second");
            // Tabs start expanded. Turning on OnlyOneOpen leaves only the first open, and
            // expanding another tab then collapses the first.
            Assert.True(first.Expanded && second.Expanded);
            tabs.Tabs.OnlyOneOpen = true;
            Assert.False(second.Expanded);
            second.Expanded = true;
            Assert.False(first.Expanded);
        }

        [Fact]
        public void ARemovedTabTakesItsPanelAndItsStripAlong()
        {
            TabSet tabs = new TabSet();
            Tab first = tabs.Tabs.Add("First");
            Tab second = tabs.Tabs.Add("Second");
            // The tab's grandparent is the cell that holds the panels and strips. Removing a tab
            // takes two controls out of it, detaches the tab, and moves the remaining tab's label
            // to index 0.
            Control cell = first.Parent.Parent;
            int controls = cell.Controls.Count;
            tabs.Tabs.Remove(first);
            Assert.Equal(1, tabs.Tabs.Count);
            Assert.Equal(controls - 2, cell.Controls.Count);
            Assert.Null(first.Parent.Parent);
            Assert.Same(cell, second.Parent.Parent);
            Assert.NotNull(tabs.Tabs.GetLableRefByTabIndex(0));
            Assert.Null(tabs.Tabs.GetLableRefByTabIndex(1));
        }

        [Fact]
        public void AReadOnlyDropDownListsScriptsReadTheHiddenList()
        {
            DropDownList list = new DropDownList();
            list.ID = "Kind";
            list.ReadOnly = true;
            // In read-only mode, client scripts read the value from the hidden list (id ending
            // _List) and the disabled state from the read-only text box.
            Assert.Equal("document.getElementById('Kind_List').value", list.ClientSideSupport.Properties.GetValueGetterFunctionName());
            Assert.Equal("document.getElementById('Kind_ReadOnlyText').disabled", list.ClientSideSupport.Properties.GetIsDisabledFunctionName());
        }

        [Fact]
        public void TheWebGridShowsLinksAndIconsWithTheItemIds()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Icon");
            table.Columns.Add("Url");
            table.Rows.Add("Part A", "part.gif", "Object.aspx?id=7");
            WebGrid grid = new WebGrid();
            HyperLinkColumnInfo icon = new HyperLinkColumnInfo();
            icon.DataImageUrlField = "Icon";
            icon.ImageToolTip = "Part";
            icon.DataNavigateUrlField = "Url";
            grid.Columns.Add(icon);
            HyperLinkColumnInfo name = new HyperLinkColumnInfo();
            name.DataTextField = "Name";
            name.DataNavigateUrlField = "Url";
            grid.Columns.Add(name);
            grid.ItemDataBound += delegate(object sender, WebGridItemEventArgs e)
            {
                // Only ordinary Item rows get an ItemID. The grid renders it as the WebGridItemID
                // attribute.
                if (e.GridItem.ItemType == System.Web.UI.WebControls.ListItemType.Item) e.GridItem.ItemID = "7|1";
            };
            grid.DataSource = table;
            grid.DataBind();
            string html = Render(grid);
            Assert.Contains("WebGridItemID=\"7|1\"", html);
            // The column with DataImageUrlField renders an image link using ImageToolTip as both
            // alt and title. The column with DataTextField renders a text link. Both point to the
            // row's Url field.
            Assert.Contains("<a href=\"Object.aspx?id=7\"><IMG border=\"0\" src=\"part.gif\" alt=\"Part\" title=\"Part\"/></a>", html);
            Assert.Contains("<a href=\"Object.aspx?id=7\">Part A</a>", html);
        }
    }
}
