/*
 * Checks that Live3DAdapter writes an embed script tag and an insertPlayer call. The call's URL
 * carries the logged-in user's credentials, database name, session id and the object named by the
 * file reference. The test logs a user in on a new database, sets the Live3D server location, and
 * logs out in finally so later tests start with no session.
 */
using System.IO;
using System.Web;
using System.Web.UI;
using Enterprise.Tests.Part134;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.SessionManagement.Authentication.Modules;
using JalvoVan.Std.SessionManagement.Connection.Providers;
using JalvoVan.Std.Web.UI.WebControls.Viewer.Adapters;
using Xunit;

namespace Enterprise.Tests.Part142
{
    public class Live3DAdapterTests
    {
        [Fact]
        public void TheLive3DAdapterWritesThePlayerScriptOfTheUsersSession()
        {
            HttpContext.Current = null;
            string replica = SessionRuntimeTests.AddDatabase("eva", "pw");
            string usid = JalvoVanRuntime.GetInstance().CreateUserSession("jalvovan", new AuthenticationHelper().CreateJalvoVanAuthenticationData(replica, "eva", "pw"));
            UserInfo.GetInstance().SessionInfo = new SessionInfo(usid, replica);
            Configuration.GetInstance(null)["jalvovan.std.viewers.config", "Live3DServerLocation"] = "127.0.0.1:2020";
            try
            {
                StringWriter text = new StringWriter();
                // The part after '|' gives class id 12 and object id 345. The file name is the
                // last path segment. The URL therefore gets OID=345, CID=12 and name=gear box.cgr,
                // after the configured server and port.
                new Live3DAdapter().RenderViewerControl(new HtmlTextWriter(text), "http://127.0.0.1/WebEditor/Temp/USID1/gear box.cgr|12, 345", "100%", "100%", "");

                string database = SessionUtility.SmSession.Database.Name;
                Assert.Equal("<script src=\"/WebEditor/VCApplication/Files/Scripts/embed.js\" type=\"text/javascript\"></script>\n<script language=javascript>\n" +
                    "insertPlayer(\"" + HttpUtility.JavaScriptStringEncode("SMT://127.0.0.1:2020?User=eva&Password=pw&DBName=" + database + "&USID=" + SessionUtility.SmSession.USID + "&OID=345&CID=12&name=gear box.cgr") +
                    "\",\"viewer\",\"100%\",\"100%\"); \n</script>\n", text.ToString());
            }
            finally
            {
                SessionUtility.Logout();
            }
        }
    }
}
