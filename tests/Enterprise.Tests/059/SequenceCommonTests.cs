using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Sequence.Service.Common.Cache;
using JalvoVan.Std.Sequence.Service.Common.Configuration;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;
using Xunit;

namespace Enterprise.Tests.Part059
{
    /// <summary>The sequence service's cache and the configuration that validates its file.</summary>
    public class SequenceCommonTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "seqcommon-" + Guid.NewGuid().ToString("N"));
        private readonly string previousFolder = Environment.GetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER");

        public SequenceCommonTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "Data", "Default"));
            Environment.SetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER", folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER", previousFolder);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ServerHashKeyMissingFromTheConfigurationSetReadsAsEmpty()
        {
            File.WriteAllText(Path.Combine(folder, "Data", "Default", "jalvovan.std.sequenceServer.config.xml"), "<configuration />");

            Assert.Equal("", new ConfigurationServices(new SmSessionClass()).GetServerCacheHashKey());
        }
    }
}
