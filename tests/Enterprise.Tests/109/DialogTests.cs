/*
 * Tests three registry admin panels and the focus controller, each on a session from the Part001
 * helpers with resource files written for that test. The icon panel loads default icons plus a
 * setting override into a key table and restores the defaults on request. The format panel fills
 * date and number choices from settings, shows samples and writes selections back, and one test
 * drives it through the HTML servlet with a posted form value. The focus controller builds its
 * tabs from a dialog XML file.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.admin;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.icon.registry;
using Enterprise.Tests.Part001;
using com.quavanex.catjdialog.catjdghtml;
using Xunit;

namespace Enterprise.Tests.Part109
{
    public class DialogTests
    {
        [Fact]
        public void IconPanelListsTheIconTablesAndSavesItsRows()
        {
            // The default file maps Drawing and Part, and the setting overrides Part with
            // mypart.gif.
            CATSession s = WidgetTests.Session("resources/pprregistry/icons/Default.XMLIcons",
                "<Icons><Icon types=\"Drawing\" name=\"drw.gif\"/><Icon types=\"Part\" name=\"part.gif\"/></Icons>",
                "resources/settings/IconsMTSettings.CATSetting", "Icons=<Icons><Icon types=\"Part\" name=\"mypart.gif\"/></Icons>\n");
            CATOptionPanel option = new CATOptionPanel(WidgetTests.Root(s), "options");
            IconSettingsCtrl panel = new IconSettingsCtrl(option, "icons", "IconSettingsCtrl");
            // Six children are expected right after construction, before onCreate loads any data.
            Assert.Equal(6, panel.getChildrenCount());

            panel.onCreate(panel, null, null);
            CATKeyTableModel model = panel.settings.getKeyModel();
            Assert.Equal(2, model.getKeyCount());
            Assert.Equal("drw.gif", model.getCell("0", 0));
            // Row 1 shows the setting's mypart.gif rather than the default part.gif.
            Assert.Equal("mypart.gif", model.getCell("1", 0));

            // onDefault restores the default file's icon and saves it to the setting, where the
            // type is written lower-case and the name attribute comes before types.
            panel.onDefault(panel, null, null);
            Assert.Equal("part.gif", model.getCell("1", 0));
            Assert.Contains("name=\"part.gif\" types=\"part\"", option.getSetting().getString("IconsMTSettings", "Icons", null));
        }

        [Fact]
        public void FormatPanelOffersTheCatalogFormatsWithSamples()
        {
            CATSession s = WidgetTests.Session("resources/settings/PPRNavigator.CATSetting", "DateFormat=yyyy-MM-dd\n");
            PPRAdmInfoFormatPrefs prefs = new PPRAdmInfoFormatPrefs(WidgetTests.Root(s), "formats");

            Assert.Equal(4, prefs._cbDate.getItemCount());
            Assert.Equal("yyyy-MM-dd", prefs._cbDate.getSelection());
            // The sample label formats today's date with the selected pattern, hence the
            // comparison with DateTime.Now.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), prefs._lblDateSample.getTitle());
            Assert.Equal(com.quavanex.PPRNBbase.settings.SettingsDef.DEFAULT_NUMBER_FORMAT_PATTERN, prefs._cbNumber.getSelection());
            Assert.Equal(3, prefs._cbNumber.getItemCount());

            prefs._cbNumber.setSelection("0.00");
            // The change handler is called directly; it saves NumberFormat to the setting and
            // refreshes the sample, which must end in 67.89.
            prefs.onNumberFormatChanged(prefs, null, null);
            Assert.Equal("0.00", prefs._option.getSetting().getString("PPRNavigator", "NumberFormat", null));
            Assert.EndsWith("67.89", prefs._lblNumberSample.getTitle());
        }

        [Fact]
        public void FormatPanelTakesADatePatternPostedThroughTheHtmlServlet()
        {
            CATSession s = Web.Session(new[] { "001", "109", "108" }, null, "resources/settings/PPRNavigator.CATSetting", "DateFormat=yyyy-MM-dd\n");
            CATServletManager servlets = new CATServletManager(s.getEnv(), null);
            string page = "/com.quavanex.PPRNBregistry.admin.PPRAdmInfoFormatPrefs";
            // The first request builds the page's top window, whose root's first child is the
            // panel fetched next.
            Assert.True(servlets.processRequest("html", page, s, new Req()));
            PPRAdmInfoFormatPrefs prefs = (PPRAdmInfoFormatPrefs)((CATHTMLSessionManager)com.quavanex.catjdialog.CATSessionManager.getSessionManager(s)).getTopWindow(null).getRoot().getChildren().nextElement();

            // The post addresses the combo by its HTML name and sets it to dd.MM.yyyy; the
            // response text must then show today's date in that pattern.
            Req post = new Req("JdgFrame", "top", CATHTMLSessionManager.getHTMLName(prefs._cbDate), "dd.MM.yyyy");
            Assert.True(servlets.processRequest("html", page, s, post));
            Assert.Contains(DateTime.Now.ToString("dd.MM.yyyy"), post.Text);
            Assert.Equal("dd.MM.yyyy", prefs._option.getSetting().getString("PPRNavigator", "DateFormat", null));
        }

        [Fact]
        public void FocusControllerBuildsItsTabsAndBringsAWidgetForward()
        {
            CATSession s = WidgetTests.Session("resources/dialog/Explorer.xml",
                "<Dialog><Widget class=\"CATFrame\" name=\"files\" title=\"Files\"/><Widget class=\"CATFrame\" name=\"docs\" title=\"Documents\">"
                + "<Widget class=\"Enterprise.Tests.Part109.DocWidget\" name=\"list\"/></Widget></Dialog>");
            // mainTabPage already exists right after construction, before any settings path is
            // given.
            PPRFocusController controller = new PPRFocusController(WidgetTests.Root(s), "explorer");
            Assert.NotNull(controller.mainTabPage);

            // Setting the path loads Explorer.xml, whose two frames become the two tabs.
            controller.setSettingsPath("Explorer");
            Assert.Equal(2, controller.mainTabPage.getChildrenCount());
            DocWidget list = (DocWidget)controller.mainTabPage.getChild("docs").getChild("list");
            controller.mainTabPage.setSelection("files");
            // With the files tab selected, a focus notification from the list inside docs must
            // bring the docs tab forward.
            list.processFocusNotification();
            Assert.Equal("docs", controller.mainTabPage.getSelection());
        }
    }
}
