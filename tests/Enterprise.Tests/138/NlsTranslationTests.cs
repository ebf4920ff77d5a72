/*
 * Checks the two translators of the NLS UI library against language files set up in a
 * ConfigurationFolder: English and German texts in a standard namespace, and one German text in an
 * extra namespace. Extender translates controls by the keys it is given once the form loads, and
 * DynamicControlsTranslator translates them by control names. Both export what they could not
 * translate as an NLS item file, which ExportedItems reads back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Enterprise.Tests.Part073;
using JalvoVan.Std.UI.Nls;
using Xunit;

namespace Enterprise.Tests.Part138
{
    public class NlsTranslationTests : IDisposable
    {
        private readonly ConfigurationFolder folder = new ConfigurationFolder();

        public NlsTranslationTests()
        {
            folder.SetNls("en", "jalvovan.std.NLS.Controls", "Controls",
                "<item ID=\"OK.Caption\"><messageText>OK</messageText></item><item ID=\"CANCELBUTTON.Caption\"><messageText>Cancel</messageText></item>");
            folder.SetNls("de", "jalvovan.std.NLS.Controls", "Controls",
                "<item ID=\"OK.Caption\"><messageText>Gut</messageText></item><item ID=\"MAINFORM.Caption\"><messageText>Hauptfenster</messageText></item>");
            folder.SetNls("de", "app.Controls", "Controls", "<item ID=\"OK.Caption\"><messageText>Jawohl</messageText></item>");
        }

        public void Dispose()
        {
            // The default languages are static, so a German setting from one test would carry into
            // the next unless it is reset here.
            Extender.InitializeDefaultLanguage("en");
            DynamicControlsTranslator.InitializeDefaultLanguage("en");
            folder.Dispose();
        }

        private static XmlNodeList ExportedItems(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("n", "http://www.jalvovan.com/dev/ns/NLS/1.0");
            // The items are in the NLS namespace, so the XPath needs the n prefix bound to it.
            return doc.SelectNodes("/n:nls/n:items/n:item", ns);
        }

        [Fact]
        public void ExtenderTranslatesTheFormOnLoadAndExportsItsTemplate()
        {
            Extender.InitializeDefaultLanguage("de");
            using (Form form = new Form())
            {
                Button ok = new Button { Name = "okButton", Text = "ok?" };
                Button cancel = new Button { Name = "cancelButton", Text = "cancel?" };
                Label note = new Label { Name = "note", Text = "note" };
                Button apply = new Button { Name = "applyButton", Text = "Apply" };
                form.Controls.AddRange(new Control[] { ok, cancel, note, apply });
                Extender extender = new Extender();
                extender.NlsNamespaces.Add("app.Controls");
                extender.ControlsSource = form;
                extender.SetMultilanguageKey(ok, "ok");
                extender.SetMultilanguageKey(cancel, "cancelButton");
                extender.SetMultilanguageKey(note, "");
                // Keys become upper-case item IDs with ".Caption" appended, so "ok" looks up
                // OK.Caption. An empty key leaves the label untouched, and "apply" has no entry in
                // any language.
                extender.SetMultilanguageKey(apply, "apply");

                // Translation happens when the form is shown. CANCELBUTTON.Caption exists only in
                // English, so the German run falls back to "Cancel".
                form.Show();
                // app.Controls also defines OK.Caption in German, yet "Gut" from the standard
                // namespace is expected.
                Assert.Equal("Gut", ok.Text);
                Assert.Equal("Cancel", cancel.Text);
                Assert.Equal("note", note.Text);
                Assert.Equal("Apply", apply.Text);

                string file = Path.Combine(folder.Root, "template.xml");
                extender.ExportControlsToFile(file);
                XmlNodeList items = ExportedItems(file);
                // The template lists only what has no translation yet.
                Assert.Equal(new[] { "APPLY.Caption=Apply" }, items.Cast<XmlElement>().Select(i => i.GetAttribute("ID") + "=" + i.InnerText.Trim()));
            }
        }

        [Fact]
        public void DynamicControlsTranslatorTranslatesNamedControlsAndExportsThem()
        {
            DynamicControlsTranslator.InitializeDefaultLanguage("de");
            using (Form form = new Form { Name = "mainForm", Text = "main" })
            {
                Panel panel = new Panel { Name = "okPanel", Text = "panel" };
                Button ok = new Button { Name = "ok", Text = "ok?" };
                Button unnamed = new Button { Text = "unnamed" };
                Button help = new Button { Name = "helpButton", Text = "Help & more" };
                panel.Controls.Add(ok);
                panel.Controls.Add(help);
                form.Controls.AddRange(new Control[] { panel, unnamed });

                DynamicControlsTranslator translator = new DynamicControlsTranslator();
                // Keys come from each control's Name: mainForm becomes MAINFORM.Caption and ok
                // becomes OK.Caption. okPanel has no entry, and the button without a name is
                // skipped.
                translator.Translate(form);
                Assert.Equal("Hauptfenster", form.Text);
                Assert.Equal("Gut", ok.Text);
                Assert.Equal("panel", panel.Text);
                Assert.Equal("unnamed", unnamed.Text);

                string file = Path.Combine(folder.Root, "dynamic.xml");
                translator.ExportControlsToFile(form, file);
                // Only the help button is exported, leaving out the translated controls, the panel
                // and the unnamed button. The "&" comes back unchanged through InnerText.
                Assert.Equal(new[] { "HELPBUTTON.Caption=Help & more" },
                    ExportedItems(file).Cast<XmlElement>().Select(i => i.GetAttribute("ID") + "=" + i.InnerText.Trim()));
            }
        }
    }
}
