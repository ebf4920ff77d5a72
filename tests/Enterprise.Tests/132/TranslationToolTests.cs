/*
 * Tests the NLS translation tool. The main form lists a namespace's items with their English text
 * and the chosen language's translation, and saves edits back to that language's XML file. The
 * program's entry point logs in and out of a PLM session around the editor. The constructor writes
 * English and German entries into a fresh configuration folder and points
 * Program.SystemConfiguration at it, and Items reads a saved file back as ID=text pairs. StartTool
 * registers a host database and GUI services on static engine hooks and always removes them again,
 * because those hooks are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Threading;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using Enterprise.Tests.Part073;
using JalvoVan.Std.Nls.TranslationTool;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using Xunit;

namespace Enterprise.Tests.Part132
{
    public class TranslationToolTests : IDisposable
    {
        private readonly ConfigurationFolder folder = new ConfigurationFolder();
        private const string Ns = "jalvovan.std.NLS.Controls";

        public TranslationToolTests()
        {
            // English has both items but German only OK, so CANCEL's German cell starts empty.
            folder.SetNls("en", Ns, "Controls", "<item ID=\"OK.Caption\"><messageText>OK</messageText></item><item ID=\"CANCEL.Caption\"><messageText>Cancel</messageText></item>");
            folder.SetNls("de", Ns, "Controls", "<item ID=\"OK.Caption\"><messageText>Gut</messageText></item>");
            Program.SystemConfiguration = Configuration.Create();
        }

        public void Dispose()
        {
            folder.Dispose();
        }

        private string[] Items(string language)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(folder.Root, "NLS", language, Ns, "Controls.xml"));
            // Each item becomes ID=text, using the element's trimmed inner text, in file order.
            return doc.GetElementsByTagName("item").Cast<XmlElement>().Select(i => i.GetAttribute("ID") + "=" + i.InnerText.Trim()).ToArray();
        }

        private static string[] Row(ListViewItem item)
        {
            // Columns are item ID, the Controls section name, English text and translation.
            return new[] { item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text };
        }

        [Fact]
        public void MainFormListsTheNamespacesItemsAndSavesAnEditedTranslation()
        {
            using (MainForm form = new MainForm())
            {
                form.ShowEntries(Ns, "de");
                Assert.Equal(new[] { "OK.Caption", "Controls", "OK", "Gut" }, Row(form.lvItems.Items[0]));
                Assert.Equal(new[] { "CANCEL.Caption", "Controls", "Cancel", "" }, Row(form.lvItems.Items[1]));

                form.SetTranslation(form.lvItems.Items[1], "Abbrechen");
                // Saving writes the German file with OK unchanged and the CANCEL translation added
                // after it.
                form.SaveTranslations();
            }
            // The file is read back after the form is disposed.
            Assert.Equal(new[] { "OK.Caption=Gut", "CANCEL.Caption=Abbrechen" }, Items("de"));
        }

        [Fact]
        public void ANewLanguageStartsEmptyAndGetsItsOwnFile()
        {
            using (MainForm form = new MainForm())
            {
                // French has no file yet, so the translation cell starts empty and saving creates
                // the file with a language element.
                form.ShowEntries(Ns, "fr");
                Assert.Equal("", form.lvItems.Items[0].SubItems[3].Text);
                form.SetTranslation(form.lvItems.Items[0], "D'accord");
                form.SaveTranslations();
            }
            Assert.Equal(new[] { "OK.Caption=D'accord" }, Items("fr"));
            Assert.Contains("<language>fr</language>", File.ReadAllText(Path.Combine(folder.Root, "NLS", "fr", Ns, "Controls.xml")));
        }

        /// <summary>
        /// Does the PLM client installation's part: one database (user ann) that the engine offers and the GUI
        /// services in every session; then starts the tool as the system does (its entry point on an STA thread),
        /// runs look on its main window, closes the window and waits for the tool to end.
        /// </summary>
        private static void StartTool(string password, Action<MainForm> look)
        {
            // Content adds ann with password pw to sessions on this database; the tests pass
            // either "pw" or "wrong" as the GUI store password.
            SmDatabaseClass db = new SmDatabaseClass { Alias = "PLM", Name = "PLM", Password = "",
                Content = s => s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Id = 1, Login = "ann", Password = "pw" }) };
            // HostDatabases is static and shared, so changes are made under its lock.
            lock (SmEngineClass.HostDatabases) SmEngineClass.HostDatabases.Add(db);
            SmEngineClass.HostSession = s =>
            {
                SmGUIServicesClass gui = new SmGUIServicesClass { Session = s };
                gui.Store.UserName = "ann"; gui.Store.Password = password;
                s.Services["SmGUISrv.SmGUIServices"] = gui;
            };
            try
            {
                // The entry point runs on a background STA thread, as Windows Forms needs, so a
                // hung tool cannot keep the test process alive.
                Thread tool = new Thread(() => typeof(Program).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
                tool.SetApartmentState(ApartmentState.STA);
                tool.Start();
                // Polls every 50 ms until a MainForm with a handle appears or the tool ends; after
                // a refused login the thread ends with no form and look never runs.
                while (tool.IsAlive)
                {
                    MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                    if (form != null && form.IsHandleCreated)
                    {
                        // look runs on the form's UI thread, and the form is closed even if an
                        // assertion in look throws, so the tool can end.
                        form.Invoke(new Action(() => { try { look(form); } finally { form.Close(); } }));
                        break;
                    }
                    Thread.Sleep(50);
                }
                // Waits up to 30 seconds for the entry point to return.
                Assert.True(tool.Join(30000));
            }
            finally
            {
                // The static hooks are cleared even when an assertion fails, so later tests start
                // without them.
                SmEngineClass.HostSession = null;
                lock (SmEngineClass.HostDatabases) SmEngineClass.HostDatabases.Remove(db);
            }
        }

        [Fact]
        public void TheToolLogsInOnTheFirstDatabaseRunsTheEditorAndClosesTheSessionAtTheEnd()
        {
            bool shown = false;
            StartTool("pw", form =>
            {
                shown = true;
                // While the form is open, Program.Session is logged in on the database with alias
                // PLM.
                Assert.True(((SmSessionClass)Program.Session).UserLoggedOn);
                Assert.Equal("PLM", ((SmSessionClass)Program.Session).DatabaseObject.Alias);
                form.ShowEntries(Ns, "de");
                Assert.Equal("Gut", form.lvItems.Items[0].SubItems[3].Text);
            });
            Assert.True(shown);
            // After the tool ends, the session is logged out and holds no database.
            Assert.False(((SmSessionClass)Program.Session).UserLoggedOn);
            Assert.Null(((SmSessionClass)Program.Session).DatabaseObject);
        }

        [Fact]
        public void ARefusedLoginEndsTheToolWithoutTheEditor()
        {
            bool shown = false;
            // The wrong store password means the login is refused and the editor window never
            // opens.
            StartTool("wrong", form => shown = true);
            Assert.False(shown);
            Assert.False(((SmSessionClass)Program.Session).UserLoggedOn);
        }
    }
}
