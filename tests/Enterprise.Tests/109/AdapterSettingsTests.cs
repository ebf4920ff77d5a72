/*
 * Checks that a memberwise copy of a settings adapter, loaded from a session settings file, can
 * change its port and add a value while the original keeps port 80 and has no Proxy value.
 */
using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.services.adapter;
using Xunit;

namespace Enterprise.Tests.Part109
{
    public class AdapterSettingsTests
    {
        [Fact]
        public void AClonedAdaptersSettingsChangeWithoutTheOriginal()
        {
            CATSession s = WidgetTests.Session("resources/settings/PPRNavigator.CATSetting",
                "JalvoVan=<SettingsValues><Setting name=\"Port\" value=\"80\"/><Setting name=\"Server\" value=\"plm\"/></SettingsValues>\n");
            PPRSettingAdapter adapter = PPRSettingAdapter.loadSettingAdapter(s, "JalvoVan");
            PPRSettingAdapter copy = (PPRSettingAdapter)adapter.MemberwiseClone();
            copy.setPort("8080");
            copy.setValue("Proxy", "p1");
            Assert.Equal("8080", copy.getPort());
            // Server was not changed, so the copy still reports the value that was loaded.
            Assert.Equal("plm", copy.getServer());
            Assert.Equal("80", adapter.getPort());
            Assert.Null(adapter.getValue("Proxy"));
        }
    }
}
