using Enterprise.Tests.Part110;
using Xunit;

namespace Enterprise.Tests.Part038
{
    public class AddOnManagerTests
    {
        [Fact]
        public void TheConfiguredAddOnOfTheHostApplicationUpdatesTheView()
        {
            // The web application's externalApplication configuration names the CATIA and CATIA Light add-ons.
            Assert.Equal(new[] { "CATIAIntegration", "DownloadComponent", "Download Component", "True" }, CATIATests.PageHost.Instance.SearchView("CATIALight"));
            // Only the host application's add-on takes part: another host leaves the view as it is.
            Assert.Equal(new[] { "CATIAIntegration", "DownloadComponent", "", "False" }, CATIATests.PageHost.Instance.SearchView("Other"));
        }
    }
}
