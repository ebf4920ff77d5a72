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
        class Events : ILegacyEvents { public bool Closed; public void OnClose() { Closed = true; } }

        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        // Answers the next class picker with the named class, as the user would.
        static void PickClassWhenAsked(string className)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form picker = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "ClassPicker");
                if (picker == null) return;
                timer.Stop();
                var list = (ListBox)picker.Controls["Classes"];
                list.SelectedItem = list.Items.Cast<ClassInfo>().Single(c => c.Name == className);
                picker.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        [Fact]
        public void TheConsoleListsTheDesignerWhichEditsSavesAndReopensAProfileCard()
        {
            // the console's own catalog (copied beside the tests with the designer's assembly)
            string folder = Path.Combine(Path.GetTempPath(), "formdesigner" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "ProfileCatalog.xml"),
                "<SolutionProfile><Modules><ModuleInfo AssemblyFile=\"" + typeof(JalvoVan.Std.Admin.Legacy.LegacyModule).Assembly.Location + "\" /></Modules></SolutionProfile>");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(FormDesignerTests).Assembly.Location), "LegacyApplets.xml"), Path.Combine(folder, "LegacyApplets.xml"));
            var services = new JalvoVanServices(PlmDatabase.CreateEngine(), PlmDatabase.Alias, "admin", "");
            Assert.True(services.Login());
            WorkItem root = Shell.Start(services, folder);
            Assert.Contains("Web Form Designer", root.Services.Get<IAdminApplets>().Select(a => a.Name));

            // what the legacy executor does with the applet: a new session, then Show
            var session = (SmSessionClass)services.GetNewSession("FormDesigner");
            session.ConfigObject.Values[@"$Admin\Directory Structure\PROFILE_CARDS_DIR"] = Path.Combine(folder, "cards");
            var gui = new SmCommonGUIClass();
            session.Services["SmGUISrv.SmCommonGUI"] = gui;
            var events = new Events();
            new FormDesignerLegacyTool().Show(session, events);
            Editor editor = Application.OpenForms.OfType<Editor>().Single();

            // a new card from the template, a tab and a row added, the text box bound to an attribute
            Call(editor, "New");
            var host = Field<HostControl>(editor, "m_hostControl");
            host.AddTab("Details");
            host.AddRow();
            var textBox = host.DesignerHost.Container.Components.OfType<DsControlBase>().Single(c => c.Id == "TextBox1");
            TypeDescriptor.GetProperties(textBox)["AttributeName"].SetValue(textBox, "CN_ID");
            Assert.False(Field<bool>(editor, "m_saved"));

            // saved: the class is picked and the card stored under it
            PickClassWhenAsked("Items");
            Assert.Equal(DialogResult.OK, Call(editor, "Save"));
            Assert.Equal((short)20, Field<short>(editor, "m_classId"));

            // reopened from the storage
            PickClassWhenAsked("Items");
            Call(editor, "Open", false);
            host = Field<HostControl>(editor, "m_hostControl");
            Assert.NotNull(host.Save());
            XmlDocument card = host.Save();
            var ns = new XmlNamespaceManager(card.NameTable);
            ns.AddNamespace("p", HostControl.Namespace);
            Assert.Equal("20", card.DocumentElement.GetAttribute("id"));
            Assert.Equal(new[] { "General", "Details" }, card.SelectNodes("//p:tab/p:caption", ns).Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal(2, card.SelectNodes("//p:tab[@id='General']/p:table/p:Rows/p:row", ns).Count);
            Assert.Equal("CN_ID", card.SelectSingleNode("//p:control[@id='TextBox1']/p:attributeName", ns).InnerText);
            Assert.True(Field<bool>(editor, "m_saved"));

            // Help > About opens the PLM client's About dialog
            Call(editor, "About");
            Assert.Equal(1, ((SmCommonDialogsClass)gui.Dialogs).AboutShown);

            editor.Close();
            Assert.True(events.Closed);
        }
    }
}
