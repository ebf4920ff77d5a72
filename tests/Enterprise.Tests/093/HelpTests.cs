/*
 * Tests Help's moniker resolution against one shared configuration folder. HelpFolder writes a
 * single HTML page under web/bom/en and sets the help configuration: default language fr, a file
 * URI as the virtual root, and a books path as the physical root. It also writes an English help
 * index with one entry per case: an existing page, a missing page, a WinHelp topic, a chm topic
 * and a PDF type. The tests check the link built for each supported type and the SmException codes
 * for the unsupported type and the missing page.
 */
using System;
using System.IO;
using Enterprise.Tests.Part073;
using JalvoVan.Std.ErrorHandling;
using Xunit;

namespace Enterprise.Tests.Part093
{
    /// <summary>
    /// Help reads its configuration once a process, so every test of it shares one folder.
    /// </summary>
    public class HelpFolder : IDisposable
    {
        public readonly ConfigurationFolder Folder = new ConfigurationFolder();
        public readonly string Web, Books;

        public HelpFolder()
        {
            Web = Path.Combine(Folder.Root, "web");
            Books = Path.Combine(Folder.Root, "books");
            Folder.Write("web/bom/en/edit.htm", "<html/>");
            // The virtual root is stored as an absolute file URI, so the HTML moniker is that URI
            // followed by package, language and screen.
            Folder.SetData("Default", "jalvovan.std.help.config", "<defaultLanguage>fr</defaultLanguage><virtualRootPath>" + new Uri(Web).AbsoluteUri +
                "</virtualRootPath><physicalRootPath>" + Books + "</physicalRootPath>");
            Folder.SetNls("en", "app.help", "HelpIndex",
                "<item ID=\"edit\"><type>HTML</type><package>bom</package><screen>edit.htm</screen></item>" +
                "<item ID=\"gone\"><type>HTML</type><package>bom</package><screen>gone.htm</screen></item>" +
                "<item ID=\"old\"><type>WINHELP</type><file>bom.hlp</file><topic>12</topic></item>" +
                "<item ID=\"book\"><type>chm</type><file>bom.chm</file><topic>edit.htm</topic></item>" +
                "<item ID=\"odd\"><type>PDF</type><file>bom.pdf</file><topic>1</topic></item>");
        }

        public void Dispose()
        {
            Folder.Dispose();
        }
    }

    public class HelpTests : IClassFixture<HelpFolder>
    {
        private readonly HelpFolder help;

        public HelpTests(HelpFolder help)
        {
            this.help = help;
        }

        [Fact]
        public void GetMonikerBuildsHtmlWinHelpAndChmLinks()
        {
            JalvoVan.Std.Help.Help resolver = new JalvoVan.Std.Help.Help();
            // This overload takes no language and still yields an en path, although the configured
            // default is fr; only the en index is written.
            Assert.Equal(new Uri(help.Web).AbsoluteUri + "/bom/en/edit.htm", resolver.GetMoniker("app.help", "edit", "1.0"));
            // The WinHelp link puts an en folder under the physical root, while the chm link below
            // points straight at the root.
            Assert.Equal("winhelp://" + Path.Combine(help.Books, "en") + "\\bom.hlp#12", resolver.GetMoniker("en", "app.help", "old", "1.0"));
            Assert.Equal("mk:@MSITStore:" + Path.Combine(help.Books, "bom.chm") + "::/edit.htm", resolver.GetMoniker("en", "app.help", "book", "1.0"));
            // An ID absent from the index gives an empty string rather than an exception.
            Assert.Equal(string.Empty, resolver.GetMoniker("en", "app.help", "missing", "1.0"));
        }

        [Fact]
        public void UnknownEntryTypeAndMissingPageAreSmExceptions()
        {
            JalvoVan.Std.Help.Help resolver = new JalvoVan.Std.Help.Help();
            SmException odd = Assert.Throws<SmException>(() => resolver.GetMoniker("en", "app.help", "odd", "1.0"));
            Assert.Contains("e1053", odd.Message);
            Assert.Contains("e1054", odd.Message);
            // Only edit.htm exists under web, so the gone entry's page is missing and raises
            // e1052.
            Assert.Contains("e1052", Assert.Throws<SmException>(() => resolver.GetMoniker("app.help", "gone", "1.0")).Message);
        }
    }
}
