/*
 * Signs a browser in to the running web application and keeps it signed in. It first GETs the
 * sign-in page and copies its hidden __VIEWSTATE and __EVENTVALIDATION values into the form it
 * posts, since the page's postback carries them. Then it posts the sample user's form and reads
 * the USID from the connect page. Every Send shares one cookie container, so the session cookie
 * set during sign-in goes with each later request.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Enterprise.Tests.Part217
{
    /// <summary>A browser (its cookies) signed in to the web application as the README's sample user; the user session's USID that CATIA gets.</summary>
    public class SignedInBrowser
    {
        /// <summary>
        /// Shared by every request this browser sends; it holds the sign-in session between calls.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();
        public readonly string Usid;

        public SignedInBrowser()
        {
            const string connect = "/AddOns/CATIA/Views/Connect/Default.aspx?ap.HAN=CATIA";
            string signIn = "/SignIn.aspx?ReturnUrl=" + Uri.EscapeDataString(connect), form = "";
            string page = Send(signIn, null, null);
            foreach (string field in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
                form += field + "=" + Uri.EscapeDataString(Regex.Match(page, "id=\"" + field + "\" value=\"([^\"]*)\"").Groups[1].Value) + "&";
            Send(signIn, form + "dataBase=PLM&userName=designer&password=designer&signIn=Sign+in", "application/x-www-form-urlencoded");
            // Usid stays empty if the connect page holds no "USID" entry in this form.
            Usid = Regex.Match(Send(connect, null, null), "\"USID\": \"([^\"]*)\"").Groups[1].Value;
        }

        /// <summary>A GET, or a POST of the body; the answer's text.</summary>
        public string Send(string path, string body, string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(WebApplication.Url(path));
            request.CookieContainer = cookies;
            // Redirects are not followed, so the sign-in POST returns its own response rather than
            // the page it redirects to. Cookies set on that response still land in the container.
            request.AllowAutoRedirect = false;
            request.Timeout = 120000;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (Stream s = request.GetRequestStream())
                    s.Write(bytes, 0, bytes.Length);
            }
            // An error status is not caught here, so it surfaces as a WebException from
            // GetResponse.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }
}
