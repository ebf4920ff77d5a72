/*
 * Loads the console texts for "de" into NLSValues, filling properties by their text ids and
 * allowing lookup by index, where index 0 gives the first text.
 */
using JalvoVan.Std.Admin.Common;
using JalvoVan.Std.Admin.Console;
using Xunit;

namespace Enterprise.Tests.Part044
{
    public class NLSValuesTests
    {
        [Fact]
        public void TheConsoleTextsComeFromTheNlsRepositoryByTheirIds()
        {
            // The console's NLS files (269/NLS) are copied beside the tests.
            NLSValues texts = new NLSService("de").Translate<NLSValues>();
            Assert.Equal("JalvoVan Admin Console", texts.MainFormCaption);
            Assert.Equal("The database does not exist.", texts.DatabaseDoesNotExists);
            Assert.Equal("JalvoVan", texts.GetByIndex(0));
        }
    }
}
