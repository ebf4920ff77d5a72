using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Enterprise.Tests.Part217;
using Xunit;

namespace Enterprise.Tests.Part310
{
    /// <summary>The WebEditor's views and the controls page as the signed-in sample user designer sees them in the application.</summary>
    public class ViewsTests
    {
        private readonly CookieContainer cookies = new CookieContainer();

        private string Send(string path, string form = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(WebApplication.Url(path));
            request.CookieContainer = cookies;
            request.AllowAutoRedirect = false;
            request.Timeout = 120000;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.ASCII.GetBytes(form);
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        private void SignIn()
        {
            string page = Send("/SignIn.aspx");
            string form = "";
            foreach (string field in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
                form += field + "=" + Uri.EscapeDataString(Regex.Match(page, "id=\"" + field + "\" value=\"([^\"]*)\"").Groups[1].Value) + "&";
            Send("/SignIn.aspx", form + "dataBase=PLM&userName=designer&password=designer&signIn=Sign+in");
        }

        [Fact]
        public void CatiaLightFindsTheUsersDocumentWithItsDownloadCommandAndProfileCard()
        {
            SignIn();
            const string search = "/Views/Searches/Default.aspx?ap.HAN=CATIALight&ap.HAVP=DC&class=20&name=W*";
            Assert.Contains("&amp;CID=20&amp;OID=2\">Wing rib</a>", Send(search));
            string picked = Send(search + "&CID=20&OID=2");
            Assert.Contains("Download Component", picked);
            Assert.Matches("DownloadComponent\\.aspx\\?ap\\.HAN=CATIALight&amp;ap\\.HAVP=DC&amp;.*CL_CID=20&amp;CL_OID=2", picked);
            Assert.Contains("value=\"Rib drawing\"", Send("/Views/Object/ProfileCard.aspx?CID=20&OID=2"));
        }

        [Fact]
        public void TheControlsPageShowsTheSampleDocumentsAndTheUsersTask()
        {
            SignIn();
            string page = Send("/Controls.aspx?NodeId=100&CID=20&OID=2");
            Assert.Contains("<a href=\"Views/Object/ProfileCard.aspx?CID=20&amp;OID=2\">Wing rib</a>", page);
            Assert.Contains(">Perform</a>", page);
            Assert.Contains("value=\"20|2\" /></td><td>Approve Wing rib</td>", page);
        }
    }
}
