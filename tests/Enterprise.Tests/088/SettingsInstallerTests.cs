/*
 * Runs the settings program in a separate mono process against a fresh temporary install folder,
 * then reads back what it wrote. The default CATEnv file must name the install path. Settings read
 * through a CATEnvironment pointed at that folder must carry the HTTP address, the translation
 * store path and the navigator entry.
 */
using System;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.enovwebjalvovansettings;
using Xunit;

namespace Enterprise.Tests.Part088
{
    public class SettingsInstallerTests
    {
        [Fact]
        public void WritesTheIntegrationSettingsIntoTheInstallFolder()
        {
            // A GUID-named parent folder gives each run its own install folder, so files from an
            // earlier run are not read back.
            string install = Path.Combine(Path.GetTempPath(), "jvset-" + Guid.NewGuid().ToString("N"), "install");
            Directory.CreateDirectory(install);
            // Run as the installer runs it, in a process of its own: it declares the process-wide "JSystem" connection.
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono",
                "\"" + typeof(ENOVWebJalvoVanSettings).Assembly.Location + "\" -installPath \"" + install + "\" -tmp /tmp/ts -http http://127.0.0.1:8099/jv") { UseShellExecute = false };
            // WaitForExit blocks until the program ends, so its files exist before they are read.
            // The exit code is not checked, so a failed run shows only as missing or different
            // settings below.
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
                process.WaitForExit();

            Assert.Contains("CATInstallPath=" + install, File.ReadAllText(Path.Combine(install, "resources/env/default.CATEnv")));
            // The environment is built in this process and given only CATInstallPath, so the
            // settings below are looked up through the folder the program just wrote to.
            CATEnvironment env = new CATEnvironment("jv");
            env.setValue("CATInstallPath", install);
            CATSetting setting = new CATSetting(env, false);
            Assert.Equal("http://127.0.0.1:8099/jv", setting.getString("ENOVWebJalvoVanIntegration", "JalvoVanHTTP", null));
            Assert.Equal("/tmp/ts", setting.getString("TranslationService", "TSStorePath", null));
            Assert.Contains("value=\"JalvoVanPersistency\"", setting.getString("PPRNavigator", "wec", null));
        }
    }
}
