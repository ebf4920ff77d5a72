/*
 * Tests three view-state providers of the web editor. The file provider writes each page's state
 * under a per-session folder in the configured temporary directory. The session provider keeps
 * state in the user's HTTP session. The global provider shares state by name across users. Request
 * installs a fake GET request with a fresh in-process session as the current HTTP context. Tests
 * call it before each provider call, so the page and session ID in effect decide where state is
 * stored or found.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Enterprise.Tests.Part099;
using JalvoVan.Std.Applications.WebEditor.Providers.ViewState;
using Xunit;

namespace Enterprise.Tests.Part113
{
    public class ViewStateProviderTests
    {
        /// <summary>
        /// The static constructor also sets this as the lifeCycle temporary directory, so the file
        /// test can find the files written under it.
        /// </summary>
        private static readonly string TempFolder = Path.Combine(Path.GetTempPath(), "Enterprise.Tests.113");

        static ViewStateProviderTests()
        {
            // The web application's lifeCycle configuration set names the temporary folder.
            JalvoVan.Std.Foundation.Configuration.GetInstance(null)["jalvovan.std.lifeCycle.config", "temporaryDirectory"] = TempFolder;
        }

        private static void Request(string page, string sessionId)
        {
            HttpContext context = new HttpContext(new GetRequest(page));
            // Each call builds a new, empty item collection, so session items never carry over
            // between Request calls even for the same ID. Only the file provider's folder persists
            // by session ID.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(sessionId, new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
        }

        [Fact]
        public void TheFileProviderKeepsEachPagesStateInItsSessionFolderUntilTheSessionEnds()
        {
            ViewStateProviderFile provider = new ViewStateProviderFile();
            Request("/Views/Save/Save.aspx", "S113a");
            // The same name VS1 is saved from two pages. The file name includes the page name, so
            // the Connect page's state does not overwrite the Save page's.
            provider.SavePageState("VS1", new Pair("tree", 3));
            Request("/Views/Connect/Default.aspx", "S113a");
            provider.SavePageState("VS1", "other page");

            Request("/Views/Save/Save.aspx", "S113a");
            Pair state = (Pair)provider.LoadPageState("VS1");
            Assert.Equal("tree", state.First);
            Assert.Equal(3, state.Second);
            Assert.True(File.Exists(Path.Combine(TempFolder, "TempViewStateFiles/S113a/VS1#Save.vs")));
            // A different session ID reads from a different folder and finds nothing.
            Request("/Views/Save/Save.aspx", "S113b");
            Assert.Null(provider.LoadPageState("VS1"));

            // Deleting the session folder drops its state, and deleting a folder that never
            // existed must not throw.
            ViewStateProviderFile.DeleteTempViewStateSessionDir("S113a");
            Request("/Views/Save/Save.aspx", "S113a");
            Assert.Null(provider.LoadPageState("VS1"));
            ViewStateProviderFile.DeleteTempViewStateSessionDir("S113-never-used");
        }

        [Fact]
        public void TheSessionProviderKeepsTheStateInTheUsersSession()
        {
            ViewStateProviderSession provider = new ViewStateProviderSession();
            Request("/Default.aspx", "S113c");
            provider.SavePageState("VS2", "state");
            Assert.Equal("state", provider.LoadPageState("VS2"));
            // The state is a plain session item under its name, so a request with another session
            // ID finds none.
            Assert.Equal("state", HttpContext.Current.Session["VS2"]);
            Request("/Default.aspx", "S113d");
            Assert.Null(provider.LoadPageState("VS2"));
        }

        [Fact]
        public void TheGlobalProviderSharesOneStateANameAcrossUsers()
        {
            ViewStateProviderGlobal provider = new ViewStateProviderGlobal();
            provider.SavePageState("VS3-global", "shared");
            Assert.Equal("shared", new ViewStateProviderGlobal().LoadPageState("VS3-global"));
            // Saving a name that already exists throws an ArgumentException, and loading an
            // unknown name throws. The file and session providers return null instead.
            Assert.ThrowsAny<ArgumentException>(() => provider.SavePageState("VS3-global", "again"));
            Assert.ThrowsAny<Exception>(() => provider.LoadPageState("VS3-unknown"));
        }
    }
}
