/*
 * Drives the navigator's servlets, either through a CATServletManager or directly. Each session is
 * built from several test parts' installation data and gets a new persistency connection name.
 * Tests open the home portal by quick open, render its frames, post to the search starter and
 * query the combo servlet, then read the portal's commands from the session manager's command
 * window. The downloader test stores data and its MIME type as session properties and requests it
 * twice.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBJdialog.dialog;
using com.quavanex.PPRNBJdialog.portal;
using com.quavanex.PPRNBJdialog.servlet;
using Enterprise.Tests.Part001;
using Enterprise.Tests.Part109;
using Xunit;
using Guid = System.Guid;
using CATSessionManager = com.quavanex.catjdialog.CATSessionManager;
using HomePortal = com.quavanex.PPRNBJdialog.portal.HomePortal;

namespace Enterprise.Tests.Part098
{
    public class LcaServletTests
    {
        /// <summary>
        /// The env entries map command names to classes and give every session a new persistency
        /// connection name.
        /// </summary>
        private static CATSession session()
        {
            CATSession s = Web.Session(new[] { "160", "001", "098", "108", "109" }, new[] {
                "CATJdgCommand.ENOVIA3dcom=com.quavanex.PPRNBJdialog.portal.HomePortal",
                "CATJdgCommand.Home=com.quavanex.PPRNBJdialog.portal.HomePortal",
                "CATJdgCommand.Form=Enterprise.Tests.Part001.FormCommand",
                "PPRPersistencyConnection=PPRTest" + Guid.NewGuid().ToString("N"),
                "PPRPersistencyRepository=" + PersistencyTests.Repository });
            Web.UseMetrics(s, "Font", "Button.Normal.Font", "Button.Highlight.Font", "Portal.TitleBar.Font", "Banner.Font");
            return s;
        }

        /// <summary>
        /// Fails the test when the manager reports that it did not handle the request, and hands
        /// back the same Req so the caller can read its redirect or text.
        /// </summary>
        private static Req run(CATServletManager iServlets, string iName, CATSession iSession, Req iRequest)
        {
            Assert.True(iServlets.processRequest(iName, null, iSession, iRequest));
            return iRequest;
        }

        [Fact]
        public void NavigatorOpensOnItsHomePageWhoseSearchSavesAndProposesTheUsersQueries()
        {
            CATSession s = session();
            // A unique user name, so this user's saved queries start empty and the combo can only
            // propose the query saved here.
            s.setUser(new User("u" + Guid.NewGuid().ToString("N")));
            CATServletManager servlets = new CATServletManager(s.getEnv(), null);
            Assert.Equal("/html.catservlet", run(servlets, "PPRQuickOpen", s, new Req()).Redirect);
            Assert.Contains("NAME='Starter0'", run(servlets, "html", s, new Req()).Text);
            // Quick open put the portal in the session manager's command window; Starter0 is the
            // frame of the portal's first starter area.
            HomePortal portal = Assert.IsType<HomePortal>(((CATHTMLSessionManager)CATSessionManager.getSessionManager(s)).getCommandWindow(null).getActiveCommand());
            SearchCommand search = Assert.IsType<SearchCommand>(portal.getStarterArea(0));
            Assert.Contains("Save query", run(servlets, "html", s, new Req("JdgFrame", "top.Starter0")).Text);

            string find = CATHTMLSessionManager.getHTMLName(search.combo);
            // Posts the text into the combo's HTML field and activates the save button within the
            // Starter0 frame, as a form sent from that frame would.
            run(servlets, "html", s, new Req("JdgFrame", "top.Starter0", find, "wing rib", CATHTMLSessionManager.getHTMLName(search.save), "Activate"));
            // The combo servlet answers a typed prefix with XML items: the saved "wing rib"
            // matches "wing", while "bolt" matches nothing and gives an empty root.
            Assert.Equal("<root><item>wing rib</item></root>", run(servlets, "htmlcombo", s, new Req("WidgetPath", find, "text", "wing")).Text);
            Assert.Equal("<root></root>", run(servlets, "htmlcombo", s, new Req("WidgetPath", find, "text", "bolt")).Text);
        }

        /// <summary>Notes the notification its drop-down callback is called with.</summary>
        public class DropDownListener
        {
            public CATNotification Heard;
            /// <summary>
            /// addCallback names this method by a string, so renaming it or changing its parameters
            /// breaks the test only at run time.
            /// </summary>
            public void onDropDown(CATDialog iDialog, CATNotification iNotification, object iData) { Heard = iNotification; }
        }

        [Fact]
        public void ComboServletCallsTheDropDownListenersWithTheDropDownNotification()
        {
            CATSession s = session();
            CATServletManager servlets = new CATServletManager(s.getEnv(), null);
            run(servlets, "PPRQuickOpen", s, new Req());
            run(servlets, "html", s, new Req());
            HomePortal portal = (HomePortal)((CATHTMLSessionManager)CATSessionManager.getSessionManager(s)).getCommandWindow(null).getActiveCommand();
            SearchCommand search = (SearchCommand)portal.getStarterArea(0);
            run(servlets, "html", s, new Req("JdgFrame", "top.Starter0"));
            DropDownListener listener = new DropDownListener();
            // Registered after the frame is rendered, on the combo's own drop-down notification.
            search.combo.addCallback(search.combo.getDropDownActivatedNotification(), listener, "onDropDown", null);

            run(servlets, "htmlcombo", s, new Req("WidgetPath", CATHTMLSessionManager.getHTMLName(search.combo), "text", "wing"));
            Assert.NotNull(listener.Heard);
            Assert.Equal("DropDownActivated", listener.Heard.getName());
        }

        [Fact]
        public void SessionDownloaderSendsTheStoredDataOnce()
        {
            CATSession s = session();
            s.setProperty("report.csv", "a;b");
            s.setProperty("report.csv.mimetype", "text/csv");
            // The requested file name is the property key, and its .mimetype sibling supplies the
            // content type; the same name comes back as the attachment's file name.
            Req first = Web.Run(new SessionDownloaderServlet(), "PPRSessionDownloader", s, "/report.csv", new Req());
            Assert.Equal("text/csv", first.ContentType);
            Assert.Equal("attachment; filename=report.csv", first.getHeader("Content-disposition"));
            Assert.Equal("a;b", first.Text);

            Req again = Web.Run(new SessionDownloaderServlet(), "PPRSessionDownloader", s, "/report.csv", new Req());
            // A second request for the same file finds nothing, so the first download used up the
            // stored data.
            Assert.Equal(404, again.Error);
        }

        [Fact]
        public void QuickOpenStartsThePortalAndItsCommandThenThePortalRenders()
        {
            CATSession s = session();
            // HomePage and Command are resolved through the CATJdgCommand.Home and
            // CATJdgCommand.Form entries of the session's environment.
            Req open = Web.Run(new PPRQuickOpenServlet(), "PPRQuickOpen", s, null, new Req("HomePage", "Home", "Command", "Form"));
            Assert.Equal("/html.catservlet", open.Redirect);
            CATDocumentManager root = ((CATHTMLSessionManager)CATSessionManager.getSessionManager(s)).getCommandWindow(null);
            HomePortal portal = Assert.IsType<HomePortal>(root.getActiveCommand());
            Assert.IsType<FormCommand>(((CATDocumentManager)portal.getWorkArea().getPersistentArea()).getActiveCommand());

            Req page = Web.Run(new CATHTMLServlet(), "html", s, null, new Req());
            Assert.Contains("<FRAMESET", page.Text);
            Assert.Contains("NAME='Banner'", page.Text);
            // A request naming a frame returns that frame's own page, not the frameset.
            Assert.Contains("<html>", Web.Run(new CATHTMLServlet(), "html", s, null, new Req("JdgFrame", "top.StackArea")).Text);
        }
    }
}
