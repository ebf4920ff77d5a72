/*
 * Drives the form designer end to end, reaching its non-public methods with Call and its private
 * fields with Field, then checking the saved card's XML and the editor's flags. The first test
 * starts the admin console from a temporary catalog and runs the designer applet. It polls up to
 * 15 seconds for the Editor window, then makes every edit and call through editor.Invoke. Modal
 * pickers and message boxes are answered by Application.Idle handlers. Each handler must be
 * registered before the call that opens its dialog, because that call does not return until the
 * dialog closes. Two smaller tests revert a saved card and check a picture box's size.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using JalvoVan.Std.Admin.Common;
using JalvoVan.Std.Admin.Console;
using JalvoVan.Std.Admin.Legacy.Interfaces;
using JalvoVan.Std.Application.UnifiedFormDesigner.GUI;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;
using JalvoVan.Std.Common.Infrastructure.CompositeUI;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using Xunit;

namespace Enterprise.Tests.Part096
{
    public class FormDesignerTests
    {
        /// <summary>
        /// Takes the first instance method, public or not, whose name and parameter count match, so
        /// overloads with the same count are not told apart by type. First throws if nothing
        /// matches, and Invoke returns null for a void method.
        /// </summary>
        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        /// <summary>
        /// Looks only at non-public instance fields of the runtime type. For a value type, T must
        /// be the field's exact type, such as short for m_classId, because unboxing a short as int
        /// throws.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        // Answers the class picker the designer shows next with the named class, as the user would: the picker is
        // modal on the designer's thread (the console's), so it is answered when that thread idles in it.
        static void PickClass(string className)
        {
            // The delegate is declared first and assigned after, so that its body can refer to
            // itself when it unsubscribes.
            EventHandler pick = null;
            pick = delegate
            {
                Form picker = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "ClassPicker" && f.Visible);
                // Idle fires many times; until a visible picker exists the handler returns and
                // stays subscribed.
                if (picker == null) return;
                // Unsubscribes before answering, so a later picker opened for a later PickClass
                // call is not answered by this handler as well.
                Application.Idle -= pick;
                var list = (ListBox)picker.Controls["Classes"];
                // Single throws if no listed class, or more than one, carries the name.
                list.SelectedItem = list.Items.Cast<ClassInfo>().Single(c => c.Name == className);
                // Setting DialogResult on the modal picker closes it, and the designer's
                // ShowDialog call returns OK.
                picker.DialogResult = DialogResult.OK;
            };
            Application.Idle += pick;
        }

        [Fact]
        public void TheConsoleListsTheDesignerWhichEditsSavesAndReopensAProfileCard()
        {
            // the console's own catalog (copied beside the tests with the designer's assembly)
            string folder = Path.Combine(Path.GetTempPath(), "formdesigner" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The catalog lists only the legacy module's assembly, by its full path, and the
            // applet definitions file is copied beside it.
            File.WriteAllText(Path.Combine(folder, "ProfileCatalog.xml"),
                "<SolutionProfile><Modules><ModuleInfo AssemblyFile=\"" + typeof(JalvoVan.Std.Admin.Legacy.LegacyModule).Assembly.Location + "\" /></Modules></SolutionProfile>");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(FormDesignerTests).Assembly.Location), "LegacyApplets.xml"), Path.Combine(folder, "LegacyApplets.xml"));
            var services = new JalvoVanServices(PlmDatabase.CreateEngine(), PlmDatabase.Alias, "admin", "");
            Assert.True(services.Login());
            WorkItem root = Shell.Start(services, folder);
            Assert.Contains("Web Form Designer", root.Services.Get<IAdminApplets>().Select(a => a.Name));

            // the console runs the applet: its executor opens the designer on the console's thread, with its own session
            var applets = root.Services.Get<IAdminApplets>().ToList();
            var applet = (JalvoVan.Std.Admin.Legacy.LegacyAppletWorkItem)applets.Single(a => a.Name == "Web Form Designer");
            var console = new AdminConsoleForm(root);
            console.Show();
            // Selects the list item at the applet's index in the service list, so this relies on
            // the console listing applets in that order.
            console.AppletList.Items[applets.IndexOf(applet)].Selected = true;
            Application.DoEvents();
            applet.Commands["Cmd://ExecuteLegacyCommand"].Execute();
            Editor editor = null;
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // Pumps messages every 50 ms so the applet can open its window, giving up after 15
            // seconds, after which the NotNull assert fails.
            while ((editor = Application.OpenForms.OfType<Editor>().FirstOrDefault()) == null && watch.ElapsedMilliseconds < 15000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.NotNull(editor);
            // Control.Invoke runs the delegate on the thread that owns the editor and hands back
            // its return value.
            Func<Func<object>, object> onEditor = f => editor.Invoke(f);
            var session = (SmSessionClass)onEditor(() => Field<ISmSession>(editor, "m_smSession"));
            // Points the profile card directory into the temporary folder, so saved cards go under
            // its "cards" subfolder.
            session.ConfigObject.Values[@"$Admin\Directory Structure\PROFILE_CARDS_DIR"] = Path.Combine(folder, "cards");
            var gui = new SmCommonGUIClass();
            // The GUI object registered here is read again below, where its dialogs' AboutShown
            // counter is checked.
            session.Services["SmGUISrv.SmCommonGUI"] = gui;

            // a new card from the template, a tab and a row added, the text box bound to an attribute
            HostControl host = null;
            onEditor(() =>
            {
                Call(editor, "New");
                host = Field<HostControl>(editor, "m_hostControl");
                host.AddTab("Details");
                host.AddRow();
                var textBox = host.DesignerHost.Container.Components.OfType<DsControlBase>().Single(c => c.Id == "TextBox1");
                // Sets the attribute through the component's property descriptor, the way a
                // property grid would.
                TypeDescriptor.GetProperties(textBox)["AttributeName"].SetValue(textBox, "CN_ID");
                return null;
            });
            // The card was edited and not yet stored, so it counts as unsaved.
            Assert.False((bool)onEditor(() => Field<bool>(editor, "m_saved")));

            // saved: the class is picked and the card stored under it
            PickClass("Items");
            // Save blocks in the class picker until the Idle handler registered just above answers
            // it with "Items".
            Assert.Equal(DialogResult.OK, onEditor(() => Call(editor, "Save")));
            // The class picked as "Items" has id 20 in this database, which becomes the card's id.
            Assert.Equal((short)20, (short)onEditor(() => Field<short>(editor, "m_classId")));

            // reopened from the storage
            PickClass("Items");
            // The picker is answered with "Items" again, so the card stored under class 20 is the
            // one loaded.
            onEditor(() => Call(editor, "Open", false));
            XmlDocument card = (XmlDocument)onEditor(() => Field<HostControl>(editor, "m_hostControl").Save());
            var ns = new XmlNamespaceManager(card.NameTable);
            ns.AddNamespace("p", HostControl.Namespace);
            Assert.Equal("20", card.DocumentElement.GetAttribute("id"));
            // The template's General tab comes first, followed by the added Details tab.
            Assert.Equal(new[] { "General", "Details" }, card.SelectNodes("//p:tab/p:caption", ns).Cast<XmlNode>().Select(n => n.InnerText));
            // The row added to Details holds two cells.
            Assert.Equal(2, card.SelectNodes("//p:tab[@id='Details']/p:table/p:Rows/p:row/p:cells/p:cell", ns).Count);
            Assert.Equal("CN_ID", card.SelectSingleNode("//p:control[@id='TextBox1']/p:attributeName", ns).InnerText);
            // A card that has just been loaded from storage counts as saved.
            Assert.True((bool)onEditor(() => Field<bool>(editor, "m_saved")));

            // Help > About opens the PLM client's About dialog
            onEditor(() => Call(editor, "About"));
            Assert.Equal(1, ((SmCommonDialogsClass)gui.Dialogs).AboutShown);

            // the console keeps a running applet open; the designer closes without asking, its card being saved
            Assert.False(applet.RequestClose());
            // With m_saved true, Close does not ask to save, so the editor is disposed at once.
            onEditor(() => { editor.Close(); return null; });
            Assert.True(editor.IsDisposed);
        }

        [Fact]
        public void ACardSavedToAClassRevertsToItsOpenedStateAsSaved()
        {
            var services = new JalvoVanServices(PlmDatabase.CreateEngine(), PlmDatabase.Alias, "admin", "");
            Assert.True(services.Login());
            var session = (SmSessionClass)services.GetNewSession("FormDesigner");
            session.ConfigObject.Values[@"$Admin\Directory Structure\PROFILE_CARDS_DIR"] = Path.Combine(Path.GetTempPath(), "formdesigner" + Guid.NewGuid().ToString("N"));
            // Built directly on the test thread, so no Invoke is needed here.
            using (var editor = new Editor(session))
            {
                editor.Show();
                Call(editor, "New");
                var host = Field<HostControl>(editor, "m_hostControl");
                var textBox = host.DesignerHost.Container.Components.OfType<DsControlBase>().Single(c => c.Id == "TextBox1");
                TypeDescriptor.GetProperties(textBox)["AttributeName"].SetValue(textBox, "CN_ID");
                PickClass("Items");
                Assert.Equal(DialogResult.OK, Call(editor, "Save"));

                // Revert is confirmed with OK in its message box.
                EventHandler confirm = null;
                confirm = delegate
                {
                    // The message box is found by its runtime type name, which is the only way
                    // this handler recognizes it.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    if (box == null) return;
                    Application.Idle -= confirm;
                    box.DialogResult = DialogResult.OK;
                };
                Application.Idle += confirm;
                Call(editor, "Revert");
                Assert.True(Field<bool>(editor, "m_saved"));
                // After Revert the title starts with the stored class name followed by " - ".
                Assert.StartsWith(Field<string>(editor, "m_className") + " - ", editor.Text);
            }
        }

        [Fact]
        public void AnImageButtonPlacedBeforeItsImageIsSetKeepsItsSize()
        {
            using (var form = new Form())
            {
                // The size is set before any image exists; adding the box to a form must leave it
                // unchanged.
                var picture = new JalvoVan.Std.Application.UnifiedFormDesigner.GUI.PictureBox { Size = new System.Drawing.Size(20, 10) };
                form.Controls.Add(picture);
                Assert.Equal(new System.Drawing.Size(20, 10), picture.Size);
            }
        }
    }
}
