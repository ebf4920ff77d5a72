/*
 * Runs the same ODT list in remote mode, where CATOdtMain sends the run to a servlet URL. The test
 * starts an HttpListener on a free loopback port and answers one request on a background thread by
 * handing its path and posted bytes to Part004.WebRequest.Serve. It then captures console output
 * to check the per-test report lines and the summary.
 */
using System;
using System.IO;
using System.Net;
using com.quavanex.catjsystem.catjsyodt;
using Xunit;

namespace Enterprise.Tests.Part076
{
    public class RemoteOdtTests
    {
        [Fact]
        public void RemoteRunGoesThroughTheTestServletAndCountsFailures()
        {
            // the web application: the framework's install folder declares the test servlet, reached over HTTP as 002's handler hands it on
            Environment.SetEnvironmentVariable("CATInstallPath", Part004.Server.Install("160"));
            // A TcpListener bound to port 0 lets the system pick a free port; it is stopped so the
            // HttpListener can claim that same port.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            HttpListener web = new HttpListener();
            web.Prefixes.Add(url);
            web.Start();
            // The thread calls GetContext once, so the whole remote run is expected to take a
            // single HTTP exchange.
            new System.Threading.Thread(() =>
            {
                HttpListenerContext c = web.GetContext();
                MemoryStream posted = new MemoryStream();
                c.Request.InputStream.CopyTo(posted);
                Part004.WebRequest r = Part004.WebRequest.Serve(c.Request.Url.AbsolutePath, "", posted.ToArray());
                c.Response.StatusCode = r.Status;
                r.Body.WriteTo(c.Response.OutputStream);
                c.Response.Close();
            }) { IsBackground = true }.Start();

            string dir = Path.Combine(Path.GetTempPath(), "odt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "odt.env"), "Color=green\n");
            File.WriteAllText(Path.Combine(dir, "list.txt"), "Enterprise.Tests.Part076.PassingOdt\nEnterprise.Tests.Part076.FailingOdt\n");
            // Console output is redirected because the report lines are written there; the
            // original writer is restored in finally so later tests print normally.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            int failed;
            try
            {
                failed = CATOdtMain.Main(new string[] { "-DODTEnvFile=" + Path.Combine(dir, "odt.env"), "-DODTMode=remote", "-DODTWasURL=" + url + "odt.catservlet", "@" + Path.Combine(dir, "list.txt") });
            }
            finally
            {
                Console.SetOut(console);
                // ODTMode is removed from the Java system properties, where the -D option leaves
                // it, so later runs in the same process do not stay in remote mode.
                java.lang.System.getProperties().remove("ODTMode");
                web.Stop();
            }
            // Only FailingOdt counts here, since no unknown name is passed, and the passing ODT
            // sees mode 2 remotely.
            Assert.Equal(1, failed);
            Assert.Equal("green green 2", PassingOdt.seen);
            string text = output.ToString();
            Assert.Contains("checked\nODT Enterprise.Tests.Part076.PassingOdt: OK\n", text.Replace("\r", ""));
            Assert.Contains("* ODT Enterprise.Tests.Part076.FailingOdt: KO *", text);
            Assert.Contains("* java.lang.RuntimeException: expected failure", text);
            Assert.EndsWith("2 ODT run, 1 failed", text.TrimEnd());
        }
    }
}
