/*
 * Runs the HTML dialog servlet on a page whose command is replaced by the ViewerCommand below,
 * then asks the viewer servlet for the uuid that page hands out. The session's settings map the
 * Viewer command to that class, so the /Viewer page carries one viewer descriptor. The user agent
 * of the first request decides which client system the viewer page is made for.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.quavanex.enovwebviewerservices;
using Enterprise.Tests.Part001;
using Xunit;

namespace Enterprise.Tests.Part032
{
    /// <summary>A page showing a 3D viewer ready on one viewer.</summary>
    public class ViewerCommand : com.quavanex.enovwebviewerservices.ViewerCommand
    {
        public ViewerCommand(CATDialog iParent, string iName) : base(iParent, iName)
        {
            // Adds the one descriptor whose name the viewer page is expected to activate.
            viewer.addDescriptor(new CATViewerDescriptor("V3D-7"), true);
        }
    }

    public class ViewerServletTests
    {
        private static CATSession page(string iUserAgent, out string iUuid)
        {
            CATSession s = Web.Session(new[] { "001", "032" }, new[] { "CATJdgCommand.Viewer=Enterprise.Tests.Part032.ViewerCommand" },
                "resources/licensing/CATLM.dat", "PRD W3E.prd 1 0 Web viewer\n");
            Req first = new Req();
            first.UserAgent = iUserAgent;
            string html = Web.Run(new CATHTMLServlet(), "html", s, "/Viewer", first).Text;
            // 32 is the length of the prefix searched for, so the uuid starts right after it and
            // runs up to the next apostrophe.
            int at = html.IndexOf("enoviaWebViewer.catservlet?uuid=") + 32;
            iUuid = html.Substring(at, html.IndexOf('\'', at) - at);
            return s;
        }

        [Fact]
        public void ViewerPageActivatesTheViewerOfTheDialog()
        {
            string uuid;
            CATSession s = page("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)", out uuid);
            Req viewer = Web.Run(new ENOVWebViewerServlet(), "enoviaWebViewer", s, null, new Req("uuid", uuid));
            Assert.Equal("text/html", viewer.ContentType);
            Assert.Contains("<Activate>V3D-7</Activate>", viewer.Text);
            Assert.Contains("multios/intel_a/", viewer.Text);
            Assert.Contains("<ENOVIAWebServerURL>/</ENOVIAWebServerURL>", viewer.Text);

            // The page's entries are used once: the same uuid again, like an unknown one, gets no page.
            Req again = Web.Run(new ENOVWebViewerServlet(), "enoviaWebViewer", s, null, new Req("uuid", uuid));
            Assert.Equal("", again.Text);
        }

        [Fact]
        public void UnsupportedClientSystemGetsTheErrorPage()
        {
            string uuid;
            CATSession s = page("Mozilla/5.0 (X11; Linux x86_64)", out uuid);
            Req viewer = Web.Run(new ENOVWebViewerServlet(), "enoviaWebViewer", s, null, new Req("uuid", uuid));
            // The Linux user agent gets the error text instead of a viewer page.
            Assert.Contains("Your Operating System is not supported.", viewer.Text);
        }
    }
}
