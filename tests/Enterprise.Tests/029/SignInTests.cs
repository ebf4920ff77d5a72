/*
 * Signs in to the web application over real HTTP and checks that the add-on connect page then gets
 * the signed-in session. All requests of a test share one CookieContainer, so the authentication
 * cookie from a successful sign-in goes with the later requests. Send turns off redirects so the
 * test can see each 302 and its Location. SignIn sends the page's hidden form state back in a
 * POST. The test goes from the connect page to the sign-in page, tries a wrong password and then
 * the right one, and opens the connect page again.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Enterprise.Tests.Part217;
using Xunit;

namespace Enterprise.Tests.Part029
{
    public class SignInTests
    {
        /// <summary>
        /// Acts as the browser's cookie store; xUnit makes a new class instance per test, so each
        /// test starts signed out.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();

        /// <summary>A request of this browser (its cookies); the status, the redirect location and the body.</summary>
        private string Send(string path, string form, out int status, out string location)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(WebApplication.Url(path));
            request.CookieContainer = cookies;
            // If redirects were followed, the test could not check a 302 or where it points.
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
            // GetResponse throws a WebException for 4xx and 5xx statuses, so status only reports
            // responses that come back without one, such as 200 and 302.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                status = (int)response.StatusCode;
                location = response.Headers["Location"];
                return reader.ReadToEnd();
            }
        }

        private string SignIn(string signInPath, string password, out int status, out string location)
        {
            string page = Send(signInPath, null, out status, out location);
            string form = "";
            // A postback of this ASP.NET form needs its hidden view state and event validation
            // fields sent back, so each value is cut from the page and escaped; a field that is
            // missing is sent empty.
            foreach (string field in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
                form += field + "=" + Uri.EscapeDataString(Regex.Match(page, "id=\"" + field + "\" value=\"([^\"]*)\"").Groups[1].Value) + "&";
            // The password is added as it is, so it must not contain characters that have a
            // meaning in form encoding.
            return Send(signInPath, form + "dataBase=PLM&userName=designer&password=" + password + "&signIn=Sign+in", out status, out location);
        }

        [Fact]
        public void AUserOfTheDatabaseSignsInWithItsPasswordAndTheAddOnsGetItsSession()
        {
            const string connect = "/AddOns/CATIA/Views/Connect/Default.aspx?ap.HAN=CATIA";
            int status;
            string location;
            Send(connect, null, out status, out location);
            Assert.Equal(302, status);
            // Keeps the path from /SignIn.aspx on, with its query, so the target to return to
            // travels with each sign-in request.
            string signIn = location.Substring(location.IndexOf("/SignIn.aspx"));

            Assert.Contains("Wrong user name or password for designer", SignIn(signIn, "wrong", out status, out location));
            Assert.Equal(200, status);
            Assert.Null(cookies.GetCookies(new Uri(WebApplication.Url("/")))["JalvovanAuthentication"]);

            SignIn(signIn, "designer", out status, out location);
            Assert.Equal(302, status);
            Assert.EndsWith(connect, Uri.UnescapeDataString(location));
            string page = Send(connect, null, out status, out location);
            Assert.Equal(200, status);
            Assert.Contains("\"userId\": \"designer\"", page);
            Assert.Contains("\"cookie\": \"" + cookies.GetCookies(new Uri(WebApplication.Url("/")))["JalvovanAuthentication"].Value + "\"", page);
            Assert.Contains("\"replicaId\": \"1\"", page);
        }
    }
}
