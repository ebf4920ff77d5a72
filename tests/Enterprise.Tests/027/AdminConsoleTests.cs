using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalvoVan.Std.Admin.Common;
using JalvoVan.Std.Admin.Console;
using JalvoVan.Std.Admin.Legacy;
using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using Xunit;

namespace Enterprise.Tests.Part027
{
    public class AdminConsoleTests
    {
        // A console folder: the legacy module in the profile catalog and a catalog with a tool program and one whose program is missing.
        static string ConsoleFolder(string program)
        {
            string folder = Path.Combine(Path.GetTempPath(), "adminconsole" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ProfileCatalog.xml"),
                "<SolutionProfile><Modules><ModuleInfo AssemblyFile=\"" + typeof(LegacyModule).Assembly.Location + "\" /></Modules></SolutionProfile>");
            File.WriteAllText(Path.Combine(folder, "LegacyApplets.xml"),
                "<LegacyApplets><Applets Assembly=\"JalvoVan.Std.Admin.Legacy.dll\">" +
                "<Applet Uri=\"JalvoVan.Std.Admin.Legacy.ExeApplet\" ID=\"Tool\" Name=\"Tool\" Description=\"Runs the tool\"><Properties><Property Name=\"FileName\" Value=\"" + program + "\" /></Properties></Applet>" +
                "<Applet Uri=\"JalvoVan.Std.Admin.Legacy.ExeApplet\" ID=\"Gone\" Name=\"Gone\"><Properties><Property Name=\"FileName\" Value=\"/nonexistent/tool\" /></Properties></Applet>" +
                "</Applets></LegacyApplets>");
            return folder;
        }

        static WorkItem Start(string user, string folder)
        {
            var services = new JalvoVanServices(PlmDatabase.CreateEngine(), PlmDatabase.Alias, user, "");
            Assert.True(services.Login());
            return Shell.Start(services, folder);
        }

        [Fact]
        public void TheLegacyModuleListsTheCatalogAndRunsTheExeApplet()
        {
            string marker = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string program = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sh");
            File.WriteAllText(program, "#!/bin/sh\necho ran > " + marker + "\n");
            Process.Start("chmod", "+x " + program).WaitForExit();

            WorkItem root = Start("admin", ConsoleFolder(program));
            var applets = root.Services.Get<IAdminApplets>();
            Assert.Equal(new[] { "Tool" }, applets.Select(a => a.Name));

            // The form stays open: under Mono a message loop cannot be ended from another thread, so the tool's
            // thread (ended by the program's exit, on a pool thread) keeps waiting and reports the close only at unload.
            var form = OpenConsole = new AdminConsoleForm(root);
            form.Show();
            form.AppletList.Items[0].Selected = true;
            Application.DoEvents();
            var link = ((Control)form.Workspace.ActiveSmartPart).Controls.OfType<LinkLabel>().Single();
            Assert.Equal("Runs the tool", link.Text);
            Assert.Equal("Tool", form.Workspace.Title.Text);

            var applet = (LegacyAppletWorkItem)applets.First();
            applet.Commands["Cmd://ExecuteLegacyCommand"].Execute();
            Assert.False(link.Enabled);
            Assert.False(applet.RequestClose());
            var watch = Stopwatch.StartNew();
            while (!File.Exists(marker) && watch.ElapsedMilliseconds < 15000) System.Threading.Thread.Sleep(20);
            Assert.True(File.Exists(marker));
        }

        static AdminConsoleForm OpenConsole;

        [Fact]
        public void AdminToolsAreDisabledForAUserWhoIsNoAdministrator()
        {
            WorkItem root = Start("user", ConsoleFolder("/bin/true"));
            var applets = (AdminApplets)root.Services.Get<IAdminApplets>();
            Assert.Equal(applets.ToArray(), applets.Disabled.ToArray());
        }
    }
}
