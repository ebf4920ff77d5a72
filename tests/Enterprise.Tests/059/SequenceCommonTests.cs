/*
 * Tests the sequence service's configuration lookup and cache allocator against a throwaway
 * configuration folder. Each test instance creates its own temporary folder with a Data/Default
 * subfolder and points the JALVOVAN_CONFIGURATION_FOLDER environment variable at it. On disposal
 * it restores the earlier value and deletes the folder. The allocator test drops its only
 * reference inside a separate method, forces a collection, and then inspects a cache source whose
 * Save counts each call and then throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Sequence.Service.Common.Cache;
using JalvoVan.Std.Sequence.Service.Common.Configuration;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;
using JalvoVan.Std.Sequence.Service.Common.Requests;
using Xunit;

namespace Enterprise.Tests.Part059
{
    /// <summary>The sequence service's cache and the configuration that validates its file.</summary>
    public class SequenceCommonTests : IDisposable
    {
        /// <summary>
        /// A new name per instance, and xUnit builds one instance per test, so no two tests write
        /// into the same folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "seqcommon-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read while the field initializers run, before the constructor changes the variable, so
        /// Dispose can put back whatever the process had, null included.
        /// </summary>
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
            // A configuration root with no entries, so the hash key lookup has nothing to find.
            File.WriteAllText(Path.Combine(folder, "Data", "Default", "jalvovan.std.sequenceServer.config.xml"), "<configuration />");

            Assert.Equal("", new ConfigurationServices(new SmSessionClass()).GetServerCacheHashKey());
        }

        [Fact]
        public void AllocatorCollectedAfterItsCacheSourceWasReleasedStillTriesTheSaveAndTheProcessGoesOn()
        {
            // Held by the test method, so its call count can still be read after the allocator has
            // been collected.
            ReleasedCacheSource source = new ReleasedCacheSource();
            Abandon(source);
            // Collect followed by WaitForPendingFinalizers lets any finalizer of the unreachable
            // allocator finish before the count is checked; the exception Save throws there must
            // not stop the test run.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Assert.Equal(1, source.Saves);
        }

        /// <summary>
        /// NoInlining keeps the allocator's construction in its own frame, so no local of the test
        /// method still references it when GC.Collect runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Abandon(ICacheSource source)
        {
            RequestParameters parameters = new RequestParameters();
            parameters.Add("ClassId", "12");
            new CacheAllocator(new NoProtocols(), source).IncreaseCache("ClassObjectId", parameters, "1-5");
        }

        /// <summary>A cache source whose file resources were released before the allocator was collected.</summary>
        private class ReleasedCacheSource : ICacheSource
        {
            private readonly Dictionary<string, string> items = new Dictionary<string, string>();
            public int Saves;

            public string this[string itemId]
            {
                get { string value; return items.TryGetValue(itemId, out value) ? value : null; }
                set { items[itemId] = value; }
            }

            public void Load() { }

            /// <summary>
            /// Counts first and throws after, so each call is recorded even though every Save
            /// fails.
            /// </summary>
            public void Save()
            {
                Saves++;
                throw new ObjectDisposedException("SequenceServer.xml");
            }
        }

        private class NoProtocols : IProtocolServicesManager
        {
            /// <summary>
            /// Returns a new empty dictionary on each read, so the allocator finds no protocol
            /// services.
            /// </summary>
            public Dictionary<string, IProtocolServices> ProtocolServices { get { return new Dictionary<string, IProtocolServices>(); } }
        }
    }
}
