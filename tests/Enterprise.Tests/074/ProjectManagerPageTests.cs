/*
 * Signs in through the running web application the way a browser would and checks the project
 * manager page. The first request is redirected to sign-in. The form's hidden ASP.NET state fields
 * are then posted back with credentials. After redirects, the response should be the page itself,
 * showing the project tree and card.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Enterprise.Tests.Part217;
using Xunit;

namespace Enterprise.Tests.Part074
{
    public class ProjectManagerPageTests
    {
        /// <summary>
        /// Shared by both requests of a test so the cookie set by the sign-in post is sent along.
        /// xUnit creates a new instance, and with it a new container, for each test.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();

        /// <summary>A request of this browser (its cookies, redirects followed); the page and where it was reached.</summary>
        private string Send(string url, string form, out Uri reached)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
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
            {
                // ResponseUri is the address reached after any redirects the request followed.
                reached = response.ResponseUri;
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void TheSignedInProjectManagerShowsTheProjectWithItsDocumentInTheTreeAndTheProjectInTheCard()
        {
            const string projectManager = "/AddOns/CATIA/Views/SaveProjectManager/ProjectManager.aspx?CID=10&OID=1";
            Uri signIn, reached;
            string page = Send(WebApplication.Url(projectManager), null, out signIn);
            string form = "";
            foreach (string field in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
                form += field + "=" + Uri.EscapeDataString(Regex.Match(page, "id=\"" + field + "\" value=\"([^\"]*)\"").Groups[1].Value) + "&";
            page = Regex.Replace(Send(signIn.AbsoluteUri, form + "dataBase=PLM&userName=designer&password=designer&signIn=Sign+in", out reached), @">\s+<", "><");

            // Reaching the project manager URL after the post shows the sign-in redirected back to
            // the page first asked for.
            Assert.EndsWith(projectManager, reached.PathAndQuery);
            Assert.Contains("<li id=\"objectTree_10.1\" class=\"selected\"><input type=\"checkbox\" checked=\"checked\" />", page);
            Assert.Contains(">Wing</a><ul><li id=\"objectTree_10.1/20.2\"><a href=\"#\"", page);
            Assert.Contains(">Wing rib</a>", page);
            Assert.Contains("folderDescriptions[1] = 'Wing';", page);
            Assert.Contains("value=\"Wing project\"", page);
        }
    }
}
