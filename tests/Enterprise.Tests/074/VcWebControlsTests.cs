/*
 * Renders the Menu, Toolbar and ProfileCard web controls to HTML after data binding and checks
 * fragments of the markup. Each test binds a control to a source built either from the shared
 * MenuProviderTests.Menus definitions or from a document's meta info. It then passes the control
 * through Render, which removes whitespace between tags so the expected fragments can be written
 * without indentation.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.Web.UI.WebControls;
using Enterprise.Tests.Part139;
using Xunit;

namespace Enterprise.Tests.Part074
{
    public class VcWebControlsTests
    {
        /// <summary>
        /// Writes the control through an HtmlTextWriter into a string, then removes every
        /// whitespace run that sits between a '&gt;' and the next '&lt;'. For example "&lt;/a&gt;\n
        /// &lt;ul&gt;" becomes "&lt;/a&gt;&lt;ul&gt;". Text inside elements keeps its spaces, so
        /// "Open the object" stays intact.
        /// </summary>
        private static string Render(Control control)
        {
            StringWriter text = new StringWriter();
            control.RenderControl(new HtmlTextWriter(text));
            return Regex.Replace(text.ToString(), @">\s+<", "><");
        }

        [Fact]
        public void MenuRendersItsProvidersMenusAndCommands()
        {
            Menu menu = new Menu { ID = "menu", ClientMenuItemClick = "onMenu" };
            // The menu gets its source only inside the DataSourceNeeded handler, so DataBind has
            // to raise that event for anything to render. The assertions expect a disabled command
            // to render without an href and the Release entry not to render at all.
            menu.DataSourceNeeded += (s, e) => menu.DataSource = new MenuDataSource(MenuProviderTests.Menus);
            menu.DataBind();
            string html = Render(menu);

            Assert.StartsWith("<ul id=\"menu\">", html);
            Assert.Contains("<li><a>File</a><ul>", html);
            Assert.Contains("<a href=\"#\" onclick=\"onMenu(&#39;std.Pdf&#39;); return false;\">PDF</a>", html);
            Assert.Contains("<a title=\"Open the object\" class=\"disabled\">Open</a>", html);
            Assert.DoesNotContain("Release", html);
        }

        [Fact]
        public void ToolbarRendersTheCommandsInOneRow()
        {
            MenuDataSource source = new MenuDataSource(MenuProviderTests.Menus);
            // With "Main" in MenuNames, the assertions expect only that menu's commands in the
            // single toolbar row, so entries such as Export and Users must be absent.
            source.MenuNames.Add("Main");
            Toolbar toolbar = new Toolbar { ClientToolbarClick = "onTool", DataSource = source };
            toolbar.DataBind();
            string html = Render(toolbar);

            Assert.StartsWith("<div>", html);
            Assert.Contains("onTool(&#39;std.New&#39;); return false;\"><img src=\"new.gif\" alt=\"New\" />New</a>", html);
            Assert.Contains(">PDF</a></div>", html);
            Assert.DoesNotContain("Export", html);
            Assert.DoesNotContain("Users", html);
        }

        [Fact]
        public void ProfileCardRendersTheLayoutOfItsMetaInfo()
        {
            VcPlm plm = new VcPlm();
            ISmObject document;
            // The name contains '<', so the NAME input assertion also checks HTML encoding: the
            // value renders as "Spec &lt;1>", with only the opening bracket encoded.
            plm.AddDocument("Spec <1>", 12, out document);
            ProfileCard card = new ProfileCard { DataSource = new ProfileCardDataSourceFactory().CreateViewDataSource(document) };
            card.DataBind();
            string html = Render(card);

            Assert.Contains("<span class=\"tab selected\">Document</span>", html);
            Assert.Contains("<tr><td><label id=\"lblNAME\">NAME</label></td><td><input id=\"ctlNAME\" type=\"text\" class=\"text\" value=\"Spec &lt;1>\" maxlength=\"40\" readonly=\"readonly\" /></td></tr>", html);
            Assert.Contains("class=\"number\" value=\"12\"", html);
        }
    }
}
