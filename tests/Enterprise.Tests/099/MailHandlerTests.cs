/*
 * GetRequest is a minimal HttpWorkerRequest: it serves a fixed GET of one path from the loopback
 * address. It drops everything sent back, so an HttpContext can be built without a web server, and
 * the test reads status and redirect location from the HttpResponse object. The test registers a
 * mailto link, which yields a path, and runs the handler on that path. It then checks for a 302
 * redirect to the link, and for a 404 HttpException on a path that was never registered.
 */
using System;
using System.IO;
using System.Web;
using JalvoVan.Std.Applications.CommunityWorkspace.Mail;
using Xunit;

namespace Enterprise.Tests.Part099
{
    /// <summary>One GET request of the ASP.NET runtime, answered in memory.</summary>
    public class GetRequest : HttpWorkerRequest
    {
        /// <summary>
        /// The same path serves as URI path, file path and raw URL, with an empty query string.
        /// </summary>
        private string path;
        public GetRequest(string path) { this.path = path; }
        public override string GetUriPath() { return path; }
        public override string GetFilePath() { return path; }
        public override string GetAppPath() { return "/"; }
        public override string GetQueryString() { return ""; }
        public override string GetRawUrl() { return path; }
        public override string GetHttpVerbName() { return "GET"; }
        public override string GetHttpVersion() { return "HTTP/1.1"; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }
        public override int GetRemotePort() { return 40000; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override int GetLocalPort() { return 80; }
        /// <summary>
        /// The Send and Flush overrides discard their data, so nothing written to the response
        /// leaves the process.
        /// </summary>
        public override void SendStatus(int statusCode, string statusDescription) { }
        public override void SendKnownResponseHeader(int index, string value) { }
        public override void SendUnknownResponseHeader(string name, string value) { }
        public override void SendResponseFromMemory(byte[] data, int length) { }
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { }
    }

    public class MailHandlerTests
    {
        [Fact]
        public void TheMailPathRedirectsToItsMailtoLinkAndAnExpiredOneIsNotFound()
        {
            // The path returned here is the only key under which the handler can find the link
            // again.
            string path = MailtoHelper.AddUrlToCache("/", "mailto:team@example.com?subject=Community%20news");
            HttpContext context = new HttpContext(new GetRequest(path));
            new HttpHandler().ProcessRequest(context);
            Assert.Equal(302, context.Response.StatusCode);
            Assert.Equal("mailto:team@example.com?subject=Community%20news", context.Response.RedirectLocation);

            // "/gone.mailto" was never added, so the handler has nothing to redirect to and throws
            // instead.
            HttpException missing = Assert.Throws<HttpException>(() => new HttpHandler().ProcessRequest(new HttpContext(new GetRequest("/gone.mailto"))));
            Assert.Equal(404, missing.GetHttpCode());
        }
    }
}
