/*
 * Checks progress reporting and the session queue under simulated requests. Request builds an
 * HttpContext for a GET on /Export.aspx with the given query, attaches a new in-process session
 * and makes the context current. The static ProgressHandler and SessionStateQueue read that
 * context. Progress follows the ProgressId in the query, so a later request with the same id sees
 * the state left by an earlier one even though it gets a new session. Each test clears
 * HttpContext.Current at its end.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Enterprise.Tests.Part099;
using Enterprise.Tests.Part217;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.Progress;
using Xunit;

namespace Enterprise.Tests.Part141
{
    /// <summary>A GET request with a query, for the handler under test.</summary>
    public class QueryRequest : GetRequest
    {
        private string query;
        public QueryRequest(string path, string query) : base(path) { this.query = query; }
        /// <summary>
        /// The base request's query string is replaced by the one given, so handlers can read
        /// ProgressId from it.
        /// </summary>
        public override string GetQueryString() { return query; }
    }

    public class ProgressTests
    {
        private static HttpContext Request(string query)
        {
            HttpContext context = new HttpContext(new QueryRequest("/Export.aspx", query));
            // The session is "S1" with a 20-minute timeout, marked new, cookie-based, in-process
            // and not read-only.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("S1", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            return context;
        }

        [Fact]
        public void ALongOperationReportsItsProgressToThePollingPage()
        {
            Request("ProgressId=export-1");
            ProgressHandler.BeginProcess(10);
            ProgressHandler.MajorCaption = "Exporting";
            ProgressHandler.Position = 4;
            ProgressHandler.BeginSubProcess(2);
            ProgressHandler.BeginProcess(4);
            ProgressHandler.Inc(2);

            // The polling page asks with the same ProgressId in another request.
            Request("ProgressId=export-1");
            // BeginProcess(10) and Position 4 put the process at step 4. BeginSubProcess(2) hands
            // the next 2 steps to a nested process of 4. Inc(2) is half of that process, adding 1,
            // for 4 + 1 = 5.
            Assert.Equal(5.0, ProgressHandler.GetNormalizedValue());
            Assert.Equal("Exporting", ProgressHandler.MajorCaption);
            Request("ProgressId=other");
            // A ProgressId with no running process reads as -1.
            Assert.Equal(-1.0, ProgressHandler.GetNormalizedValue());
            HttpContext.Current = null;
        }

        [Fact]
        public void ANestedSubProcessCountsWithinItsParentSubProcess()
        {
            Request("ProgressId=export-2");
            ProgressHandler.BeginProcess(10);
            ProgressHandler.Position = 4;
            ProgressHandler.BeginSubProcess(4);
            ProgressHandler.BeginProcess(4);
            ProgressHandler.Position = 1;
            ProgressHandler.BeginSubProcess(2);
            ProgressHandler.BeginProcess(4);
            ProgressHandler.Position = 1;
            // a quarter of the inner 2 steps puts the outer sub process at 1.5 of 4, so the process at 4 + 1.5
            Assert.Equal(5.5, ProgressHandler.GetNormalizedValue());
            HttpContext.Current = null;
        }

        [Fact]
        public void TheSessionQueueKeepsOnlyTheNewestObjectsOfACaller()
        {
            HttpContext context = Request("");
            // The last argument caps the caller "grid" at 2 keys. Re-adding k2 replaces its value,
            // and adding k3 evicts the oldest key, k1.
            SessionStateQueue.AddOjectToSession("grid", "first", "k1", 2);
            SessionStateQueue.AddOjectToSession("grid", "second", "k2", 2);
            SessionStateQueue.AddOjectToSession("grid", "second again", "k2", 2);
            SessionStateQueue.AddOjectToSession("grid", "third", "k3", 2);

            Assert.Null(context.Session["k1"]);
            Assert.Equal("second again", context.Session["k2"]);
            Assert.Equal("third", context.Session["k3"]);
            HttpContext.Current = null;
        }

        [Fact]
        public void TheCompleteControlsRenderOnAPage()
        {
            int status;
            string page = WebApplication.Send("GET", "/Controls.aspx", new string[0], null, null, out status);
            Assert.Equal(200, status);
            // The same page also renders a time-zone picker, a read-only choice box and a grid
            // with a checkbox column.
            Assert.Contains("<select name=\"TimeZone$TimeZonePicker_SelectTimeZoneId\"", page);
            Assert.Contains("(GMT+01:00)Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna</option>", page);
            Assert.Contains("<input type=\"text\" value=\"Alpha\" readonly=\"ReadOnly\" name=\"Choice$TextBox\"", page);
            Assert.Contains("<input name=\"Grid$ctl01$ctl00\" type=\"checkbox\" />", page);
            Assert.Contains("<td>Web controls</td>", page);
        }
    }
}
