using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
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
            return doc.GetElementsByTagName("item").Cast<XmlElement>().Select(i => i.GetAttribute("ID") + "=" + i.InnerText.Trim()).ToArray();
        }

        private static string[] Row(ListViewItem item)
        {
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
                form.SaveTranslations();
            }
            Assert.Equal(new[] { "OK.Caption=Gut", "CANCEL.Caption=Abbrechen" }, Items("de"));
        }

        [Fact]
        public void ANewLanguageStartsEmptyAndGetsItsOwnFile()
        {
            using (MainForm form = new MainForm())
            {
                form.ShowEntries(Ns, "fr");
                Assert.Equal("", form.lvItems.Items[0].SubItems[3].Text);
                form.SetTranslation(form.lvItems.Items[0], "D'accord");
                form.SaveTranslations();
            }
            Assert.Equal(new[] { "OK.Caption=D'accord" }, Items("fr"));
            Assert.Contains("<language>fr</language>", File.ReadAllText(Path.Combine(folder.Root, "NLS", "fr", Ns, "Controls.xml")));
        }
    }
}
