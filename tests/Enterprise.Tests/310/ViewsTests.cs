/*
 * Each test signs in as the sample user and checks the HTML of the application's pages for
 * document class 20, object 2. Ampersands inside links appear as &amp;, so the expected strings
 * are written with them encoded. Adding CID and OID to the search selects that document, which
 * adds its download command to the page.
 */
using Enterprise.Tests.Part217;
using Xunit;

namespace Enterprise.Tests.Part310
{
    /// <summary>The WebEditor's views and the controls page as the signed-in sample user designer sees them in the application.</summary>
    public class ViewsTests
    {
        [Fact]
        public void CatiaLightFindsTheUsersDocumentWithItsDownloadCommandAndProfileCard()
        {
            SignedInBrowser browser = new SignedInBrowser();
            const string search = "/Views/Searches/Default.aspx?ap.HAN=CATIALight&ap.HAVP=DC&class=20&name=W*";
            Assert.Contains("&amp;CID=20&amp;OID=2\">Wing rib</a>", browser.Send(search, null, null));
            string picked = browser.Send(search + "&CID=20&OID=2", null, null);
            Assert.Contains("Download Component", picked);
            Assert.Matches("DownloadComponent\\.aspx\\?ap\\.HAN=CATIALight&amp;ap\\.HAVP=DC&amp;.*CL_CID=20&amp;CL_OID=2", picked);
            Assert.Contains("value=\"Rib drawing\"", browser.Send("/Views/Object/ProfileCard.aspx?CID=20&OID=2", null, null));
        }

        [Fact]
        public void TheControlsPageShowsTheSampleDocumentsAndTheUsersTask()
        {
            string page = new SignedInBrowser().Send("/Controls.aspx?NodeId=100&CID=20&OID=2", null, null);
            Assert.Contains("<a href=\"Views/Object/ProfileCard.aspx?CID=20&amp;OID=2\">Wing rib</a>", page);
            Assert.Contains(">Perform</a>", page);
            Assert.Contains("value=\"20|2\" /></td><td>Approve Wing rib</td>", page);
        }
    }
}
