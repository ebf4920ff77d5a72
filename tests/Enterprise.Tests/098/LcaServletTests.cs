using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBJdialog.component;
using com.quavanex.PPRNBJdialog.portal;
using com.quavanex.PPRNBJdialog.servlet;
using Enterprise.Tests.Part001;
using Xunit;
using CATSessionManager = com.quavanex.catjdialog.CATSessionManager;

namespace Enterprise.Tests.Part098
{
    /// <summary>A search page whose combo proposes completions of the typed text.</summary>
    public class SearchCommand : CATFrame
    {
        public CATComboBoxExt combo;

        public SearchCommand(CATDialog iParent, string iName) : base(iParent, iName)
        {
            combo = new CATComboBoxExt(this, "find");
            combo.addCallback(combo.getDropDownActivatedNotification(), this, "onDropDown", null);
        }

        public virtual void onDropDown(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            combo.setItems(new[] { combo.getText() + "-part", combo.getText() + "-drawing" });
        }
    }

    /// <summary>An LCA portal with its banner and one starter.</summary>
    public class HomePortal : LCAPortal
    {
        public HomePortal(CATDialog iParent, string iName) : base(iParent, iName)
        {
            new CATLabel(this, "Header").setTitle("Home");
            new CATLabel(this, "Starter0").setTitle("Start");
        }
    }

    public class LcaServletTests
    {
        private static CATSession session()
        {
            CATSession s = Web.Session(new[] { "001", "098" }, new[] {
                "CATJdgCommand.Search=Enterprise.Tests.Part098.SearchCommand",
                "CATJdgCommand.Home=Enterprise.Tests.Part098.HomePortal",
                "CATJdgCommand.Form=Enterprise.Tests.Part001.FormCommand" });
            Web.UseMetrics(s, "Font", "Button.Normal.Font", "Button.Highlight.Font", "Portal.TitleBar.Font", "Banner.Font");
            return s;
        }

        [Fact]
        public void ComboServletRefillsTheDropDownFromTheTypedText()
        {
            CATSession s = session();
            Assert.Contains("initComboExt(", Web.Run(new CATHTMLServlet(), "html", s, "/Search", new Req()).Text);
            SearchCommand page = (SearchCommand)((CATHTMLSessionManager)CATSessionManager.getSessionManager(s)).getTopWindow(null).getRoot().getChildren().nextElement();

            Req combo = Web.Run(new CATComboServlet(), "htmlcombo", s, null, new Req("WidgetPath", CATHTMLSessionManager.getHTMLName(page.combo), "text", "wing"));
            Assert.Equal("<root><item>wing-part</item><item>wing-drawing</item></root>", combo.Text);
        }

        [Fact]
        public void SessionDownloaderSendsTheStoredDataOnce()
        {
            CATSession s = session();
            s.setProperty("report.csv", "a;b");
            s.setProperty("report.csv.mimetype", "text/csv");
            Req first = Web.Run(new SessionDownloaderServlet(), "PPRSessionDownloader", s, "/report.csv", new Req());
            Assert.Equal("text/csv", first.ContentType);
            Assert.Equal("attachment; filename=report.csv", first.getHeader("Content-disposition"));
            Assert.Equal("a;b", first.Text);

            Req again = Web.Run(new SessionDownloaderServlet(), "PPRSessionDownloader", s, "/report.csv", new Req());
            Assert.Equal(404, again.Error);
        }

        [Fact]
        public void QuickOpenStartsThePortalAndItsCommandThenThePortalRenders()
        {
            CATSession s = session();
            Req open = Web.Run(new PPRQuickOpenServlet(), "PPRQuickOpen", s, null, new Req("HomePage", "Home", "Command", "Form"));
            Assert.Equal("/html.catservlet", open.Redirect);
            CATDocumentManager root = ((CATHTMLSessionManager)CATSessionManager.getSessionManager(s)).getCommandWindow(null);
            HomePortal portal = Assert.IsType<HomePortal>(root.getActiveCommand());
            Assert.IsType<FormCommand>(((CATDocumentManager)portal.getWorkArea().getPersistentArea()).getActiveCommand());

            Req page = Web.Run(new CATHTMLServlet(), "html", s, null, new Req());
            Assert.Contains("<FRAMESET", page.Text);
            Assert.Contains("NAME='Banner'", page.Text);
            Assert.Contains("<html>", Web.Run(new CATHTMLServlet(), "html", s, null, new Req("JdgFrame", "top.StackArea")).Text);
        }
    }
}
