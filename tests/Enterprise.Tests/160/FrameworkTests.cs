/*
 * Exercises a servlet framework run inside the ASP.NET pipeline, together with its session store,
 * settings reader and licence manager. EchoServlet counts its calls in a session property and
 * writes back its name, the path info, the q parameter, that count and whether the current session
 * is the one it was handed. Request is a minimal HttpWorkerRequest that serves one GET for a path
 * containing ".catservlet" and keeps the response body in memory. Each test first reads
 * Install.Path, directly or through env, because that read creates the install folder and points
 * the install-path environment variable at it.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsydotnet;
using com.quavanex.catjsystem.catjsylm;
using com.quavanex.catjsystem.catjsysetting;
using Xunit;

namespace Enterprise.Tests.Part160
{
    public class EchoServlet : CATServlet
    {
        public override void requestGet(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
        {
            // The count is stored as a string and starts at 1; each later request in the same
            // session adds one.
            string count = (string)iSession.getProperty("count");
            iSession.setProperty("count", count == null ? "1" : (int.Parse(count) + 1).ToString());
            iRequest.setContentType("text/plain");
            java.io.PrintWriter w = iRequest.getWriter();
            // For the first test's request this prints "Echo/doc hello 1 True".
            w.print(getName() + iPathInfo + " " + iRequest.getParameter("q") + " " + iSession.getProperty("count") + " " + (CATSession.getCurrentSession() == iSession));
        }
    }

    /// <summary>One HTTP request to the ASP.NET runtime, its response kept in memory.</summary>
    public class Request : HttpWorkerRequest
    {
        private string _path, _query;
        public int Status;
        public MemoryStream Body = new MemoryStream();
        public Request(string path, string query) { _path = path; _query = query; }
        public override string GetUriPath() { return _path; }
        /// <summary>
        /// Splits after ".catservlet" (11 characters): "/Echo.catservlet/doc" gives file path
        /// "/Echo.catservlet" and path info "/doc".
        /// </summary>
        public override string GetFilePath() { return _path.Substring(0, _path.IndexOf(".catservlet") + 11); }
        public override string GetPathInfo() { return _path.Substring(_path.IndexOf(".catservlet") + 11); }
        public override string GetAppPath() { return "/"; }
        public override string GetQueryString() { return _query; }
        public override string GetRawUrl() { return _path + "?" + _query; }
        public override string GetHttpVerbName() { return "GET"; }
        public override string GetHttpVersion() { return "HTTP/1.0"; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override int GetRemotePort() { return 40000; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return 80; }
        /// <summary>
        /// Only the status code is kept; headers and file responses are discarded.
        /// </summary>
        public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { }
        public override void SendUnknownResponseHeader(string name, string value) { }
        /// <summary>
        /// Body bytes are appended in the order the runtime sends them.
        /// </summary>
        public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { }
    }

    public class FrameworkTests
    {
        private static CATEnvironment env()
        {
            // The read must come before load, so that the environment variable already names the
            // install folder.
            string p = Install.Path;
            return CATEnvironment.load("Default");
        }

        [Fact]
        public void RequestReachesDeclaredServletWithItsSession()
        {
            string p = Install.Path;
            Request wr = new Request("/Echo.catservlet/doc", "q=hello");
            HttpContext context = new HttpContext(wr);
            new CATIISServletManager().ProcessRequest(context);
            // Flush pushes the buffered response into wr.Body before it is read.
            context.Response.Flush();
            Assert.Equal("Echo/doc hello 1 True", Encoding.UTF8.GetString(wr.Body.ToArray()));
            // Once the request is over, no current session is left set.
            Assert.Null(CATSession.getCurrentSession());

            Request missing = new Request("/Nothing.catservlet", "");
            context = new HttpContext(missing);
            new CATIISServletManager().ProcessRequest(context);
            // A servlet name with no descriptor gives 404.
            Assert.Equal(404, context.Response.StatusCode);
            // The Broken descriptor has no Class attribute, so it is not declared.
            Assert.False(CATIISServletManager.getManager().isDeclared("Broken"));
        }

        [Fact]
        public void SessionIsStoredRestoredAndCleanedAfterTimeout()
        {
            CATEnvironment e = env();
            CATSessionManager first = new CATSessionManager(e);
            CATSession s = first.createSession();
            s.setProperty("user", "jdoe");
            s.setProperty("manager", new object());
            // store writes the session to the repository named in the environment, and a second
            // manager reads it back as a new object.
            first.store(s);

            CATSession restored = new CATSessionManager(e).getSession(s.getID());
            Assert.NotSame(s, restored);
            Assert.Equal("jdoe", restored.getProperty("user"));
            // The string property survives store and restore, while the plain object property does
            // not.
            Assert.Null(restored.getProperty("manager"));
            Assert.Null(new CATSessionManager(e).getSession("unknown"));

            bool closed = false;
            s.addSessionListener(new Listener(() => closed = true));
            // 2.5 seconds is past the session timeout of 2 in the environment file, so cleanup
            // finds the session expired.
            System.Threading.Thread.Sleep(2500);
            CATSessionManager third = new CATSessionManager(e);
            // Cleanup run through a third manager removes the session from the repository,
            // deactivates the in-memory object and calls its listener, so even the first manager
            // no longer returns it.
            Assert.True(third.cleanup() >= 1);
            Assert.Null(third.getSession(s.getID()));
            Assert.Null(first.getSession(s.getID()));
            Assert.False(s.isActive());
            Assert.True(closed);
        }

        private class Listener : CATISessionListener
        {
            private Action _a;
            public Listener(Action a) { _a = a; }
            public void close(CATSession session) { _a(); }
        }

        [Fact]
        public void SettingIsReadFromItsFile()
        {
            CATSetting setting = new CATSetting(env(), true);
            // The spaces around "=" in the setting file are trimmed away.
            Assert.Equal("/tmp/ts", setting.getString("TranslationService", "TSStorePath", ""));
            Assert.True(setting.getBoolean("TranslationService", "Small", false));
            // A missing repository or key gives back the default passed in.
            Assert.Equal("d", setting.getString("NoSuchRepository", "Key", "d"));
            Assert.Equal(3, setting.getInt("TranslationService", "Missing", 3));
            // A value that is present but not numeric throws rather than falling back to the
            // default.
            Assert.Throws<CATSettingException>(() => setting.getInt("TranslationService", "Count", 0));
        }

        [Fact]
        public void LicenceRequestIsRefused()
        {
            CATSession session = new CATSession("lic", env());
            CATLM lm = CATLicenseServer.getLM(session);
            CATLMContext ctx = CATLicenseServer.getContext(session);
            // The same session always gets the same context object.
            Assert.Same(ctx, CATLicenseServer.getContext(session));
            // A listed product and an unknown one are both refused, neither the product nor its
            // option reports as authorised, and no transaction is counted.
            CATLMException e = Assert.Throws<CATLMException>(() => lm.request(ctx, "W3E.prd"));
            Assert.Contains("refused", e.ToString());
            Assert.Throws<CATLMException>(() => lm.request(ctx, "Unknown.prd"));
            Assert.False(lm.isProductAuthorized(ctx, "W3E.prd"));
            Assert.False(lm.isOptionAuthorized(ctx, "Markup"));
            Assert.Equal(0, ctx.getTransactionCount());
        }
    }
}
