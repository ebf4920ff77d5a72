/*
 * Two xUnit tests drive the HTML servlet through the in-memory harness in Web.cs. Each builds a
 * session whose environment maps a command path to a dialog class in this file, installs fixed
 * font metrics, runs a GET and checks the rendered page. The form test then finds the live
 * FormCommand through the session manager's top window, posts values under the widgets' HTML
 * names, and checks that the check box, the button callback and the table selection all took them.
 * The portal test registers a life-cycle listener by class name, checks the frameset page and the
 * current portal, then destroys the active command and expects no current portal.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using Xunit;

namespace Enterprise.Tests.Part001
{
    /// <summary>Parts by number: two rows of name and quantity.</summary>
    public class Parts : CATKeyTableModel
    {
        public override int getKeyCount() { return 2; }
        /// <summary>
        /// Keys count up from the offset plus one, so offset 0 with two slots gives "P-1" and
        /// "P-2".
        /// </summary>
        public override void getKeys(int iOffset, string[] oKeys) { for (int i = 0; i < oKeys.Length; i++) oKeys[i] = "P-" + (iOffset + i + 1); }
        public override int getColumnCount() { return 2; }
        public override string getColumnTitle(int iColumn) { return iColumn == 0 ? "Part" : "Quantity"; }
        public override int getColumnWidth(int iColumn) { return 10; }
        /// <summary>
        /// Column 0 is "Bolt " plus the key, so row P-2 renders "Bolt P-2", which the test looks
        /// for; every row's quantity is "4".
        /// </summary>
        public override string getCell(string iKey, int iColumn) { return iColumn == 0 ? "Bolt " + iKey : "4"; }
    }

    /// <summary>A command page: a frame with a button, a check box, a combo and a table.</summary>
    public class FormCommand : CATFrame
    {
        public CATCheckBox check;
        public CATComboBox combo;
        public CATButton button;
        public CATTable table;
        /// <summary>
        /// Counts onOK calls; one posted activation must leave it at 1.
        /// </summary>
        public int Pressed;

        public FormCommand(CATDialog iParent, string iName) : base(iParent, iName)
        {
            setTitle("Form");
            check = new CATCheckBox(this, "check");
            check.setTitle("Checked");
            combo = new CATComboBox(this, "combo");
            combo.addItem("Red");
            combo.addItem("Green");
            button = new CATButton(this, "ok");
            button.setTitle("OK");
            // The handler is named by the string "onOK", so that string and the method's name have
            // to stay in step.
            button.addCallback(button.getButtonActivatedNotification(), this, "onOK", null);
            setConstraints(check, new GC(0, 0, 1, 1, 0, 0));
            setConstraints(combo, new GC(0, 1, 1, 1, 0, 0));
            setConstraints(button, new GC(0, 2, 1, 1, 0, 0));
            table = new CATTable(this, "parts");
            table.setKeyModel(new Parts());
            // Allows one selected row, matching the single key the test posts.
            table.setSelectionMode(CATTable.SINGLE_SELECT_ROW);
            setConstraints(table, new GC(0, 3, 1, 1, 0, 0));
        }

        public virtual void onOK(CATDialog iDialog, CATNotification iNotification, object iData) { Pressed++; }
    }

    public class HtmlServletTests
    {
        private static CATSession session()
        {
            // The "CATJdgCommand.Form" entry maps the path "/Form" to FormCommand by its full type
            // name, so renaming the namespace or the class means this string must change too.
            CATSession s = Web.Session(new[] { "001" }, new[] { "CATJdgCommand.Form=Enterprise.Tests.Part001.FormCommand" });
            // Each key listed gets the fixed-width Metrics from Web, covering the fonts this
            // page's widgets use.
            Web.UseMetrics(s, "Font", "Button.Normal.Font", "Button.Highlight.Font", "Button.Disabled.Font", "Table.0.Font", "Table.Header.Font");
            return s;
        }

        [Fact]
        public void RendersTheCommandAndAPostedEventChangesIt()
        {
            CATSession s = session();
            Req first = Web.Run(new CATHTMLServlet(), "html", s, "/Form", new Req());
            string page = first.Text;
            Assert.Equal("text/html; charset=UTF-8", first.ContentType);
            Assert.Contains("<html>", page);
            Assert.Contains("Checked", page);
            Assert.Contains("Green", page);
            Assert.Contains("CATJDialog.js", page);
            Assert.Contains("Bolt P-2", page);

            // The earlier GET created the command; its frame is the first child of the top
            // window's root, so nothing may be added ahead of it.
            FormCommand form = (FormCommand)((CATHTMLSessionManager)com.quavanex.catjdialog.CATSessionManager.getSessionManager(s)).getTopWindow(null).getRoot().getChildren().nextElement();
            // "on" sets the check box, "Activate" fires the button, and the table's name plus
            // "&Selection" carries the encoded key array of the chosen rows.
            Req post = new Req(CATHTMLSessionManager.getHTMLName(form.check), "on", CATHTMLSessionManager.getHTMLName(form.button), "Activate", "JdgFrame", "top",
                CATHTMLSessionManager.getHTMLName(form.table) + "&Selection", CATHTMLUtilities.encodeIDArray(new[] { "P-2" }));
            Web.Run(new CATHTMLServlet(), "html", s, "/Form", post);
            Assert.True(form.check.getState());
            Assert.Equal(1, form.Pressed);
            Assert.Equal(new[] { "P-2" }, form.table.getSelectedKeys());
        }
    }
}

namespace Enterprise.Tests.Part001
{
    /// <summary>A portal with its banner and one starter.</summary>
    public class HomePortal : CATPortal
    {
        public HomePortal(CATDialog iParent, string iName) : base(iParent, iName)
        {
            new CATLabel(this, "Header").setTitle("Home");
            new CATLabel(this, "Starter0").setTitle("Start");
        }
    }

    public class PortalTests
    {
        [Fact]
        public void PortalRendersItsFramesAndTellsItsListeners()
        {
            CATSession s = Web.Session(new[] { "001" }, new[] {
                "CATJdgCommand.Home=Enterprise.Tests.Part001.HomePortal",
                "CATPortalLifeCycleListeners=com.quavanex.PPRNBbase.init.PortalSecurityListener" });
            Web.UseMetrics(s, "Font", "Portal.TitleBar.Font", "Banner.Font");
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.quavanex.PPRNBbase.init.PortalSecurityListener).TypeHandle);

            string page = Web.Run(new CATHTMLServlet(), "html", s, "/Home", new Req()).Text;
            Assert.Contains("<FRAMESET", page);
            // A frameset page has no body element; the check is case-sensitive.
            Assert.DoesNotContain("<body", page);
            Assert.Contains("NAME='Banner'", page);
            Assert.Equal("Home", com.quavanex.PPRNBbase.utils.PPRPortalServices.getCurrentPortal(s));

            CATDocumentManager root = ((CATHTMLSessionManager)com.quavanex.catjdialog.CATSessionManager.getSessionManager(s)).getCommandWindow(null);
            // Destroying the active command should reach the listener, which clears the session's
            // current portal.
            root.getActiveCommand().requestDelayedDestruction();
            Assert.Null(com.quavanex.PPRNBbase.utils.PPRPortalServices.getCurrentPortal(s));
        }
    }
}
