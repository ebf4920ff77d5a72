/*
 * Runs the admin console against a database login and a console folder built for each test.
 * ConsoleFolder writes the profile catalog that loads the legacy module and an applet catalog;
 * Start logs in as the given user and starts the shell on that folder. The tests select the first
 * applet in the form, find the link its workspace part shows and run the applet's execute command.
 * They then pump the message loop until the link is enabled again, which marks the tool as ended.
 * Cases cover an external program, a tool closed from its own window, a tool whose session fails
 * to open and a user without admin rights.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalvoVan.Std.Admin.Common;
using JalvoVan.Std.Admin.Console;
using JalvoVan.Std.Admin.Legacy;
using JalvoVan.Std.Admin.Legacy.Interfaces;
using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using Xunit;

namespace Enterprise.Tests.Part027
{
    public class AdminConsoleTests
    {
        // A console folder: the legacy module in the profile catalog and a catalog with a tool program and one whose program is missing.
        static string ConsoleFolder(string program)
        {
            // A new folder per call, so tests never share catalogs.
            string folder = Path.Combine(Path.GetTempPath(), "adminconsole" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The module is loaded from the file path of the assembly holding LegacyModule.
            File.WriteAllText(Path.Combine(folder, "ProfileCatalog.xml"),
                "<SolutionProfile><Modules><ModuleInfo AssemblyFile=\"" + typeof(LegacyModule).Assembly.Location + "\" /></Modules></SolutionProfile>");
            // Tool runs the given program, Gone points at a path that does not exist; the first
            // test expects only Tool to be listed.
            File.WriteAllText(Path.Combine(folder, "LegacyApplets.xml"),
                "<LegacyApplets><Applets Assembly=\"JalvoVan.Std.Admin.Legacy.dll\">" +
                "<Applet Uri=\"JalvoVan.Std.Admin.Legacy.ExeApplet\" ID=\"Tool\" Name=\"Tool\" Description=\"Runs the tool\"><Properties><Property Name=\"FileName\" Value=\"" + program + "\" /></Properties></Applet>" +
                "<Applet Uri=\"JalvoVan.Std.Admin.Legacy.ExeApplet\" ID=\"Gone\" Name=\"Gone\"><Properties><Property Name=\"FileName\" Value=\"/nonexistent/tool\" /></Properties></Applet>" +
                "</Applets></LegacyApplets>");
            return folder;
        }

        static WorkItem Start(string user, string folder)
        {
            // Login must succeed before the shell starts, since the shell gets these services.
            var services = new JalvoVanServices(PlmDatabase.CreateEngine(), PlmDatabase.Alias, user, "");
            Assert.True(services.Login());
            return Shell.Start(services, folder);
        }

        [Fact]
        public void TheLegacyModuleListsTheCatalogAndRunsTheExeApplet()
        {
            string marker = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string program = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sh");
            // The script writes a marker file, so the test can tell the program really ran.
            File.WriteAllText(program, "#!/bin/sh\necho ran > " + marker + "\n");
            // The script needs execute permission to be started as a program; WaitForExit makes
            // sure chmod has finished first.
            Process.Start("chmod", "+x " + program).WaitForExit();

            WorkItem root = Start("admin", ConsoleFolder(program));
            var applets = root.Services.Get<IAdminApplets>();
            Assert.Equal(new[] { "Tool" }, applets.Select(a => a.Name));

            var form = new AdminConsoleForm(root);
            form.Show();
            // Selecting the first item and pumping messages once shows that applet's part in the
            // workspace.
            form.AppletList.Items[0].Selected = true;
            Application.DoEvents();
            // The part must hold exactly one LinkLabel; Single throws otherwise.
            var link = ((Control)form.Workspace.ActiveSmartPart).Controls.OfType<LinkLabel>().Single();
            Assert.Equal("Runs the tool", link.Text);
            Assert.Equal("Tool", form.Workspace.Title.Text);

            var applet = (LegacyAppletWorkItem)applets.First();
            // While the program runs, the link is disabled and the applet refuses to close.
            applet.Commands["Cmd://ExecuteLegacyCommand"].Execute();
            Assert.False(link.Enabled);
            Assert.False(applet.RequestClose());
            // The program's exit, reported on a pool thread, ends the tool: the console learns of it.
            var watch = Stopwatch.StartNew();
            // Polls for up to 15 seconds; DoEvents lets the exit notice reach the UI thread and
            // enable the link.
            while (!link.Enabled && watch.ElapsedMilliseconds < 15000) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            Assert.True(File.Exists(marker));
            Assert.True(link.Enabled);
            // Once the tool has ended, closing is allowed.
            Assert.True(applet.RequestClose());
            form.Dispose();
        }

        /// <summary>A tool with one window, whose close reports the tool's close, as File > Exit does.</summary>
        public class ClosingTool : ILegacyTool
        {
            /// <summary>
            /// Written on the tool's thread after the window is shown and read by the test's
            /// polling loop; volatile makes the write visible there.
            /// </summary>
            public static volatile Form Window;

            public void Show(JalvoVan.Std.Interop.JalvoVan.SmApplic.ISmSession session, ILegacyEvents events)
            {
                Form window = new Form();
                // Closing the window reports OnClose through the events object the console handed
                // in.
                window.Closed += delegate { events.OnClose(); };
                window.Show();
                Window = window;
            }

            public void GetLegacySettings(ILegacySettings settings) { }
        }

        [Fact]
        public void AToolClosedFromItsWindowEndsItsOwnThreadOnly()
        {
            // /bin/true only fills ConsoleFolder's program; the catalog is replaced on the next
            // line.
            string folder = ConsoleFolder("/bin/true");
            // The catalog now lists only ClosingTool, from this test assembly, by its full type
            // name.
            File.WriteAllText(Path.Combine(folder, "LegacyApplets.xml"), "<LegacyApplets><Applets Assembly=\"" + typeof(ClosingTool).Assembly.Location + "\">" +
                "<Applet Uri=\"" + typeof(ClosingTool).FullName + "\" ID=\"Closing\" Name=\"Closing\" /></Applets></LegacyApplets>");
            var form = new AdminConsoleForm(Start("admin", folder));
            form.Show();
            form.AppletList.Items[0].Selected = true;
            Application.DoEvents();
            var link = ((Control)form.Workspace.ActiveSmartPart).Controls.OfType<LinkLabel>().Single();
            // The list item's Tag holds the applet work item.
            var applet = (LegacyAppletWorkItem)form.AppletList.Items[0].Tag;

            applet.Commands["Cmd://ExecuteLegacyCommand"].Execute();
            var watch = Stopwatch.StartNew();
            // Window stays null until Show has run on the tool's thread.
            while (ClosingTool.Window == null && watch.ElapsedMilliseconds < 15000) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            // BeginInvoke runs Close on the thread that owns the window, where a user's close
            // would run.
            ClosingTool.Window.BeginInvoke(new MethodInvoker(ClosingTool.Window.Close));
            while (!link.Enabled && watch.ElapsedMilliseconds < 15000) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }

            Assert.True(applet.RequestClose());
            Assert.True(link.Enabled);
            // Only the tool's thread ended: the console form stays visible.
            Assert.True(form.Visible);
            form.Dispose();
        }

        [Fact]
        public void AToolWhoseSessionCannotBeOpenedIsReportedClosed()
        {
            WorkItem root = Start("admin", ConsoleFolder("/bin/true"));
            // The tools' sessions are opened with a password the database no longer takes.
            root.Services.Add<JalvoVan.Std.Common.CAB.JalvoVan.Legacy.IJalvoVanLegacyServices>(new JalvoVanServices(PlmDatabase.CreateEngine(), PlmDatabase.Alias, "admin", "old"));
            var form = new AdminConsoleForm(root);
            form.Show();
            form.AppletList.Items[0].Selected = true;
            Application.DoEvents();
            var link = ((Control)form.Workspace.ActiveSmartPart).Controls.OfType<LinkLabel>().Single();
            var applet = (LegacyAppletWorkItem)form.AppletList.Items[0].Tag;

            applet.Commands["Cmd://ExecuteLegacyCommand"].Execute();
            var watch = Stopwatch.StartNew();
            // A failed session open still has to enable the link, as an ended tool does.
            while (!link.Enabled && watch.ElapsedMilliseconds < 15000) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }

            Assert.True(link.Enabled);
            Assert.True(applet.RequestClose());
            form.Dispose();
        }

        [Fact]
        public void AdminToolsAreDisabledForAUserWhoIsNoAdministrator()
        {
            WorkItem root = Start("user", ConsoleFolder("/bin/true"));
            // For a non-admin user every applet is in Disabled.
            var applets = (AdminApplets)root.Services.Get<IAdminApplets>();
            Assert.Equal(applets.ToArray(), applets.Disabled.ToArray());

            var form = new AdminConsoleForm(root);
            form.Show();
            form.AppletList.Items[0].Selected = true;
            Application.DoEvents();
            // Selecting a disabled applet shows no part in the workspace.
            Assert.Null(form.Workspace.ActiveSmartPart);
            form.Dispose();
        }
    }
}
