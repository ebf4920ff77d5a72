/*
 * Runs the logon page inside an ASP.NET application domain built over a temporary folder, and
 * checks that a logon for an unknown user ends in a 401 with a failure message. The test lays out
 * that folder, creates the host domain over it and calls Host.LogOn across the domain boundary.
 * Host then drives LogonPage through IHttpHandler with an in-memory request and response. The
 * environment variables are saved before the call and restored afterwards.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace Enterprise.Tests.Part002
{
    /// <summary>Logon.aspx's page hosted as the web application runs it, with the web.config's CATInstallPath.</summary>
    public class LogonTests
    {
        [Fact]
        public void LogonReachesTheSignOnServiceAndReportsAFailedLogon()
        {
            // A fresh folder name for each run, so runs never share an application root.
            string root = Path.Combine(Path.GetTempPath(), "catjsy-" + Guid.NewGuid().ToString("N"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(root, "code/clr"));
            File.Copy(Path.Combine(bin, "V5JsyClrLoader.dll"), Path.Combine(root, "code/clr/V5JsyClrLoader.dll"));
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            // CreateApplicationHost loads Host's assembly from the application's bin folder, so
            // every DLL beside the tests is copied there.
            foreach (string f in Directory.GetFiles(bin, "*.dll"))
                File.Copy(f, Path.Combine(root, "bin", Path.GetFileName(f)));
            // web.config may name the install folder relative to the server's current folder.
            string relative = new Uri(Environment.CurrentDirectory + "/").MakeRelativeUri(new Uri(root)).ToString();
            // MakeRelativeUri treats the current folder as a folder only because of its trailing
            // '/'. The result is written as the only app setting.
            File.WriteAllText(Path.Combine(root, "web.config"), "<configuration><appSettings><add key=\"CATInstallPath\" value=\"" + relative + "\"/></appSettings></configuration>");
            // the loader sets these for the whole process: the other parts' tests get theirs back
            string[] names = { "CATInstallPath", "CATJsyClrLoaderDebug", "PATH" };
            string[] saved = Array.ConvertAll(names, Environment.GetEnvironmentVariable);
            try
            {
                // Host derives from MarshalByRefObject, so the cast object is a proxy and LogOn
                // runs in the new domain; the string array answer is copied back.
                string[] answer = ((Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root)).LogOn("bob");
                Assert.Equal("401", answer[0]);
                Assert.Contains("bob could not be authenticated", answer[1]);
            }
            finally
            {
                for (int i = 0; i < names.Length; i++)
                    Environment.SetEnvironmentVariable(names[i], saved[i]);
                // The folder is deleted even when the call or an assertion fails.
                Directory.Delete(root, true);
            }
        }

        /// <summary>The page class Logon.aspx (AutoEventWireup="false") compiles to.</summary>
        private class LogonPage : ASPBootstrap.Logon
        {
            /// <summary>
            /// Turning automatic events off makes this class behave as the compiled page does.
            /// </summary>
            protected override bool SupportAutoEvents => false;
        }

        public class Host : MarshalByRefObject
        {
            public string[] LogOn(string iUser)
            {
                StringWriter body = new StringWriter();
                // The form-style query user=bob is the only input. The response is written into
                // the StringWriter, so the page's output can be returned as text.
                HttpContext context = new HttpContext(new HttpRequest("Logon.aspx", "http://127.0.0.1/Logon.aspx", "user=" + iUser), new HttpResponse(body));
                ((IHttpHandler)new LogonPage()).ProcessRequest(context);
                return new string[] { context.Response.StatusCode.ToString(), body.ToString() };
            }
        }
    }
}
