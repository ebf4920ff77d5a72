/*
 * Checks UserMappingReader on a UserMapping.xml written into a fresh temp folder, which Dispose
 * deletes with its content. The test looks a user up in both directions, then rewrites the file.
 */
using System;
using System.IO;
using JalvoVan.Std.MatrixIntegration.AdapletSessionManager;
using Xunit;

namespace Enterprise.Tests.Part049
{
    /// <summary>The user mapping of the adaplet's session manager, read from UserMapping.xml.</summary>
    public class UserMappingReaderTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "usermapping-" + Guid.NewGuid().ToString("N"));

        public UserMappingReaderTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void MappingFileCanBeEditedAfterTheFirstLookupReadIt()
        {
            string file = Path.Combine(folder, "UserMapping.xml");
            // One user mapped both ways: designer and Designer Matrix.
            File.WriteAllText(file, "<Users><User Jalvovan_Name=\"designer\" Matrix_Name=\"Designer Matrix\" /></Users>");
            UserMappingReader reader = new UserMappingReader(folder);

            Assert.Equal("designer", reader.GetSmUserName("Designer Matrix"));
            Assert.Equal("Designer Matrix", reader.GetMappedUserName("designer"));

            // The write throws, failing the test, if the lookups left the file open against
            // writing.
            File.WriteAllText(file, "<Users><User Jalvovan_Name=\"designer\" Matrix_Name=\"Designer Matrix\" /><User Jalvovan_Name=\"checker\" Matrix_Name=\"Checker Matrix\" /></Users>");
        }
    }
}
