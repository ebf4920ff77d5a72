/*
 * Checks a recently-used list kept per community and user in a temporary folder. A new list has
 * five slots that all read "0:0".
 */
using System.IO;
using JalvoVan.Std.Applications.CommunityWorkspace.MstRecentlyUsed;
using JalvoVan.Std.Interop.Microsoft.scrrun;
using Xunit;

namespace Enterprise.Tests.Part099
{
    public class RecentlyUsedTests
    {
        [Fact]
        public void TheNewestEntryComesFirstAndARepeatedOneMovesUp()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mru-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            RecentlyUsed mru = new RecentlyUsed();
            mru.SetRecentFilePath = folder;
            DictionaryClass fresh = (DictionaryClass)mru.GetRecentlyUsed(7, 42, "", "");
            Assert.Equal("0:0", fresh["5"]);

            // Trace: 3:10, then 3:11 3:10, then 3:12 3:11 3:10; the repeated 3:10 moves to the
            // front instead of being added twice.
            foreach (string entry in new[] { "3:10", "3:11", "3:12", "3:10" })
                Assert.True(mru.AddRecentlyUsed(7, 42, entry, "", ""));

            DictionaryClass list = (DictionaryClass)mru.GetRecentlyUsed(7, 42, "", "");
            Assert.Equal(new object[] { "3:10", "3:12", "3:11", "0:0", "0:0" }, new[] { list["1"], list["2"], list["3"], list["4"], list["5"] });
            // Another user of the community has a list of its own.
            Assert.Equal("0:0", ((DictionaryClass)mru.GetRecentlyUsed(7, 43, "", ""))["1"]);
        }
    }
}
