/*
 * Runs the RegAspnet assembly under Mono against a throwaway registry folder and checks the
 * ASP.NET version key it writes. Each test follows the same order: NewRegistry builds the folder
 * and may seed the .NET Framework InstallRoot value, Run starts the tool on it, and VersionValues
 * reads the result back.
 */
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

namespace Enterprise.Tests.Part133
{
    /// <summary>Runs RegAspnet.exe as the installer does, each time on a Mono registry of its own (MONO_REGISTRY_PATH).</summary>
    public class RegAspnetTests
    {
        private static int Run(string registry)
        {
            // The assembly path is quoted so a location with spaces stays one argument to mono,
            // and UseShellExecute must be false for EnvironmentVariables to reach the child.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(RegAspnet.RegAspnet).Assembly.Location + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private static string NewRegistry(bool withInstallRoot)
        {
            string registry = Path.Combine(Path.GetTempPath(), "regaspnet-" + Path.GetRandomFileName());
            // Without the seed no folder is created at all, which is the state the exit-code test
            // needs.
            if (withInstallRoot)
            {
                string framework = Path.Combine(registry, "LocalMachine", "software", "microsoft", ".netframework");
                Directory.CreateDirectory(framework);
                File.WriteAllText(Path.Combine(framework, "values.xml"),
                    "<values><value name=\"InstallRoot\" type=\"string\">C:\\Windows\\Microsoft.NET\\Framework\\</value></values>");
            }
            return registry;
        }

        private static XmlDocument VersionValues(string registry)
        {
            string aspNet = Path.Combine(registry, "LocalMachine", "software", "microsoft", "asp.net");
            XmlDocument values = new XmlDocument();
            // Takes the first subfolder of the asp.net key, so it assumes the tool created a
            // single version subkey.
            values.Load(Path.Combine(Directory.GetDirectories(aspNet)[0], "values.xml"));
            return values;
        }

        [Fact]
        public void CreatesTheVersionKeyOnceAndLeavesAnExistingOneAlone()
        {
            string registry = NewRegistry(true);
            Assert.Equal(0, Run(registry));
            XmlDocument values = VersionValues(registry);
            string path = values.SelectSingleNode("//value[@name='Path']").InnerText;
            Assert.StartsWith("C:\\Windows\\Microsoft.NET\\Framework\\v", path);
            Assert.Equal(path + "\\aspnet_isapi.dll", values.SelectSingleNode("//value[@name='DllFullPath']").InnerText);

            string file = Path.Combine(Directory.GetDirectories(Path.Combine(registry, "LocalMachine", "software", "microsoft", "asp.net"))[0], "values.xml");
            // Appending "<" matches only the Path value, whose text ends at its closing tag.
            // DllFullPath continues with "\aspnet_isapi.dll" and is left as it was. The second run
            // must keep "D:\kept", so an existing version key is not rewritten.
            File.WriteAllText(file, File.ReadAllText(file).Replace(path + "<", "D:\\kept<"));
            Assert.Equal(0, Run(registry));
            Assert.Equal("D:\\kept", VersionValues(registry).SelectSingleNode("//value[@name='Path']").InnerText);
        }

        [Fact]
        public void MissingInstallRootEndsWithExitCodeMinusOne()
        {
            // On Unix the exit code is cut to eight bits, so -1 is seen as 255; -1 & 0xFF = 255,
            // and the mask accepts either form.
            Assert.Equal(255, Run(NewRegistry(false)) & 0xFF);
        }
    }
}
