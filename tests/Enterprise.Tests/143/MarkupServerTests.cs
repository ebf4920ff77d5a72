/*
 * Exercises the markup handler pages and the events processor behind them. Requests go through
 * WebApplication.Send as in-process HTTP calls, with headers given as alternating name and value
 * entries. In these tests a handler answers "0" followed by data lines on success and "1" alone on
 * refusal. PortalId answers as the viewer server on a fixed local port, serving one request on a
 * background thread while the handler is called. Processor builds a session with a document class,
 * one stored document and a temporary vault folder registered through a session utility service,
 * then wraps it in an EventsProcessor.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Enterprise.Tests.Part217;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Web.Viewers.Markup.EventHandlers;
using Xunit;

namespace Enterprise.Tests.Part143
{
    public class MarkupServerTests
    {
        [Fact]
        public void RequestsWithoutUserAuthenticationAreAnsweredOne()
        {
            int status;
            // No page gets a userAuthentication header, so each one is expected to answer only
            // "1\n".
            foreach (string page in new[] { "save", "Declare", "query", "load", "UUIDToHTTP", "DisconnectSession" })
            {
                string answer = WebApplication.Send("POST", "/DSMarkupHandlers/" + page + ".aspx", new[] { "type", "xml", "meta", "10:1", "uuid", "10:1" }, new byte[0], "text/plain", out status);
                Assert.Equal("1\n", answer);
            }
        }

        /// <summary>Plays the viewer server that the setting DsViewerServerLocation names (127.0.0.1:8090).</summary>
        private static string PortalId(string viewerAnswer, out string headers)
        {
            // The listener has to be started before the handler is called, or the handler's
            // request to the viewer server would find nothing listening.
            HttpListener viewer = new HttpListener();
            viewer.Prefixes.Add("http://127.0.0.1:8090/DSViewerServer/");
            viewer.Start();
            string seen = null;
            // GetContext blocks, so the single request is served on this thread while the calling
            // thread waits inside Send.
            Thread thread = new Thread(delegate ()
            {
                HttpListenerContext c = viewer.GetContext();
                // Records the path and the three headers the handler passed on, separated by
                // spaces, for the caller to compare.
                seen = c.Request.Url.AbsolutePath + " " + c.Request.Headers["uuid"] + " " + c.Request.Headers["type"] + " " + c.Request.Headers["nickname"];
                byte[] body = Encoding.UTF8.GetBytes(viewerAnswer);
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            });
            thread.Start();
            try
            {
                int status;
                string answer = WebApplication.Send("GET", "/DSMarkupHandlers/GetPortalID.aspx", new[] { "uuid", "U-1", "type", "3dxml", "nickname", "bob" }, null, null, out status);
                // Waits at most 30 seconds for the listener thread to set seen; if the handler
                // never called, seen stays null.
                thread.Join(30000);
                headers = seen;
                return answer;
            }
            finally
            {
                // Closing in finally frees the fixed port for the next PortalId call, even when
                // Send throws.
                viewer.Close();
            }
        }

        [Fact]
        public void GetPortalIDAsksTheViewerServerOfTheMachineSetting()
        {
            string headers;
            // The viewer answers with a trailing newline and the handler's reply drops it; the
            // second call shows a viewer refusal passed back as "1\n".
            Assert.Equal("0\nPORTAL-7", PortalId("0\nPORTAL-7\n", out headers));
            Assert.Equal("/DSViewerServer/enovJalvoVanUIDGen U-1 3dxml bob", headers);
            Assert.Equal("1\n", PortalId("1\n", out headers));
        }

        private static EventsProcessor Processor(out SmSessionClass session, out ISmObject document, out string vault)
        {
            WebApplication.UseItsSettings();
            session = new SmSessionClass();
            SmClassClass documents = session.MetaInfoObject.DefineClass(10, "Document", "DOC", ClassTypeEnum.ClassType_SubClass);
            documents.Specific.Add(new SmClassAttributeClass { Name = "FILE_NAME", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 80 });
            documents.Specific.Add(new SmClassAttributeClass { Name = "DIRECTORY", AttributeType = SmDataTypesEnum.SM_DATATYPE_STRING, Size = 80 });
            document = session.ObjectStore.NewObject(10);
            document.set_Value("FILE_NAME", "part.3dxml");
            document.set_Value("DIRECTORY", "docs");
            // Storing the document gives it the ObjectId that the vault folder map below is keyed
            // by.
            document.InsertEx(null);
            SmSessionUtilClass util = new SmSessionUtilClass();
            util.Init(session);
            // A folder name made unique with a GUID on each call keeps runs from sharing a vault.
            vault = Path.Combine(Path.GetTempPath(), "vault-" + Guid.NewGuid().ToString("N"));
            // The document itself is the work-in-progress vault object, and its id maps to the
            // temporary folder.
            util.ObjectVaults[VaultTypeEnum.VT_WIP] = document;
            util.VaultFolders[document.ObjectId] = vault;
            session.Services["SmUtil.SmSessionUtil"] = util;
            return new EventsProcessor(session, "viewer1");
        }

        private static string Markup(string page, string[] headers, string body)
        {
            int status;
            return WebApplication.Send("POST", "/DSMarkupHandlers/" + page + ".aspx", headers, Encoding.UTF8.GetBytes(body), "text/plain", out status);
        }

        [Fact]
        public void TheSignedInUsersMarkupsOfADocumentAreSavedDeclaredQueriedAndLoadedAndAnUnknownUsidIsRefused()
        {
            // The authentication value is a signed-in browser's USID plus the viewer name, and the
            // portal id gets a fresh GUID suffix on each run.
            string auth = new SignedInBrowser().Usid + ",viewer1", portal = "PORTAL-" + Guid.NewGuid().ToString("N");
            // A successful save answers "0\n" followed by the new markup's id, which Substring(2)
            // cuts out for the loads below.
            string first = Markup("save", new[] { "userAuthentication", auth, "type", "xml" }, "<markup n='1'/>");
            string second = Markup("save", new[] { "userAuthentication", auth, "type", "xml" }, "<markup n='2'/>");
            Assert.StartsWith("0\n", first);
            Assert.StartsWith("0\n", second);
            // Declaring the portal id for object reference 20:2 makes the query for that reference
            // list it on a line of its own.
            Assert.Equal("0\n", Markup("Declare", new[] { "userAuthentication", auth, "type", "xml", "id", portal, "meta", "20:2" }, ""));
            Assert.Contains("\n" + portal + "\n", Markup("query", new[] { "userAuthentication", auth, "type", "xml", "meta", "20:2" }, ""));
            // For load, the object reference is appended to the authentication value rather than
            // sent as a meta header, and the saved body comes back on its own line.
            Assert.Equal("0\n<markup n='1'/>\n", Markup("load", new[] { "userAuthentication", auth + ",20:2", "type", "xml", "id", first.Substring(2) }, ""));
            Assert.Equal("0\n<markup n='2'/>\n", Markup("load", new[] { "userAuthentication", auth + ",20:2", "type", "xml", "id", second.Substring(2) }, ""));
            // A refused session is not kept: the unknown USID is refused again.
            for (int i = 0; i < 2; i++)
                Assert.Equal("1\n", Markup("save", new[] { "userAuthentication", "USID-of-nobody,viewer1", "type", "xml" }, "x"));
        }

        [Fact]
        public void UnknownObjectsMarkupsAndUserFoldersOutsideTempAreRefused()
        {
            SmSessionClass session; ISmObject document; string vault;
            EventsProcessor processor = Processor(out session, out document, out vault);
            string auth = session.USID + ",viewer1";

            // Each call breaks one input: an object id that is not in the store, a markup id that
            // is not an id, a markup id that was never saved, and a user part ".." for a folder
            // outside the temp path; all four answer "1\n".
            Assert.Equal("1\n", processor.OnQuery(auth, "10:999999", "xml"));
            Assert.Equal("1\n", processor.OnDeclare(auth, "P", "not-an-id", "xml"));
            Assert.Equal("1\n", processor.OnLoad(auth + ",10:" + document.ObjectId, "xml", "no-such-markup"));
            Assert.Equal("1\n", processor.OnSave("..,viewer1", "xml", "x"));
        }
    }
}
