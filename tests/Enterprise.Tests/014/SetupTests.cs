/*
 * Runs the setup program as a separate process under mono and checks its exit code, its console
 * text and the files it writes into a target folder. The run helper finds the program through the
 * assembly of DotNetInstaller, joins standard output and error into one string, and returns the
 * exit code through an out parameter. Each test builds its own folders under the temp path.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Enterprise.Tests.Part014
{
    public class SetupTests
    {
        private static string run(string args, out int code)
        {
            string exe = typeof(com.quavanex.catjadministration.catjaddotnetsetup.DotNetInstaller).Assembly.Location;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // With MONO_IOMAP=all, mono resolves paths that differ in letter case or use
            // backslashes, so file lookups still succeed on a case-sensitive file system.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
            {
                // Both streams are read to the end before WaitForExit, because waiting first could
                // block while the child fills a redirected pipe.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                code = p.ExitCode;
                return output;
            }
        }

        [Fact]
        public void SetupWritesTheWebApplicationFilesAndReportsIisAbsent()
        {
            string root = Path.Combine(Path.GetTempPath(), "setup-" + Guid.NewGuid().ToString("N"));
            string install = Path.Combine(root, "install"), target = Path.Combine(root, "web");
            Directory.CreateDirectory(Path.Combine(install, "code/clr"));
            Directory.CreateDirectory(Path.Combine(install, "resources/servlet"));
            Directory.CreateDirectory(target);
            // The copied file is the assembly that holds java.lang.Class, saved under the
            // bootstrap's name, and the test later expects it in the target's bin folder.
            File.Copy(typeof(java.lang.Class).Assembly.Location, Path.Combine(install, "code/clr/CATJsyASPBootstrap.dll"));
            File.WriteAllText(Path.Combine(install, "resources/servlet/Login.XMLServlet"), "<Servlet Authenticated=\"false\"/>");
            File.WriteAllText(Path.Combine(install, "resources/servlet/Admin.XMLServlet"), "<Servlet/>");

            int code;
            string output = run("-targetDir " + target + " -installPath " + install + " -rootURI /web -resourceURI /web/file/ -db jdbc:db drv usr pwd", out code);
            // Exit code 1 is expected even though the files are written, because no IIS server is
            // found.
            Assert.Equal(1, code);
            Assert.True(output.Contains("IIS server couldn't be located"), output);
            string config = File.ReadAllText(Path.Combine(target, "Web.config"));
            Assert.Contains("<location path=\"Login.catservlet\">", config);
            // Only the servlet marked Authenticated="false" gets a location entry; Admin, which
            // has no such attribute, gets none.
            Assert.DoesNotContain("Admin.catservlet", config);
            // The -db option takes four values; the second one, drv, is what appears as
            // Persistency1.
            Assert.Contains("<add key=\"Persistency1\" value=\"drv\" />", config);
            Assert.Contains("loginUrl=\"/web/Logon.aspx\"", config);
            Assert.Contains("Inherits=\"ASPBootstrap.Logon\"", File.ReadAllText(Path.Combine(target, "Logon.aspx")));
            Assert.Contains("Session_OnEnd", File.ReadAllText(Path.Combine(target, "Global.asax")));
            Assert.True(File.Exists(Path.Combine(target, "bin/CATJsyASPBootstrap.dll")));
        }

        [Fact]
        public void MissingArgumentsGiveTheUsageAndNoBootstrapAborts()
        {
            int code;
            Assert.Contains("CATJadDOTNETSetup -targetDir myDir -installPath myPath -rootURI myRootURI -resourceURI myResourceURI", run("-targetDir /tmp", out code));
            Assert.Equal(1, code);

            string root = Path.Combine(Path.GetTempPath(), "setup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            Assert.Contains("file CATJsyASPBootstrap.dll not found", run("-targetDir " + root + " -installPath " + root + " -rootURI /w -resourceURI /w/file/", out code));
            Assert.Equal(1, code);
            Assert.False(File.Exists(Path.Combine(root, "Web.config")));
        }
    }
}
