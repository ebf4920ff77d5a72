/*
 * Starts the mapping utility through RunningUtility. One test checks that stored mappings appear
 * in the main list, and the other that a user without the administrator flag is turned away with a
 * BomException.
 */
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Maps;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using Xunit;

namespace Enterprise.Tests.Part121
{
    /// <summary>The Copy Tool Mapping Utility started on the PLM stand-in (JalvoVanMappingApplicationBuilder, as Program.Main runs it).</summary>
    public class MappingUtilityTests
    {
        [Fact]
        public void TheUtilityStartsAndListsTheStoredMappings()
        {
            using (RunningUtility host = new RunningUtility())
            {
                MappingStorage storage = new MappingStorage();
                MappingFactory factory = new MappingFactory(new MappingIdentifier());
                // Stored in the order "Parts to documents", "Assemblies", while the list is
                // expected in alphabetical order.
                storage.Add(factory.Create("Parts to documents"));
                storage.Add(factory.Create("Assemblies"));
                host.Store(storage);

                Assert.True(host.Start());

                Assert.Equal(new object[] { "Assemblies", "Parts to documents" }, new System.Collections.ArrayList(host.Main.lstMappings.Items).ToArray());
            }
        }
    
        [Fact]
        public void OnlyAnAdministratorMayUseTheUtility()
        {
            using (RunningUtility host = new RunningUtility())
            {
                System.Action<SmSessionClass> install = SmEngineClass.HostSession;
                // Wraps the existing session hook: the original setup still runs first, and only
                // then is the first user's administrator flag cleared.
                SmEngineClass.HostSession = delegate(SmSessionClass s) { install(s); s.UserMetaInfoObject.Users[0].Admin = false; };

                // Start throws instead of returning false; the test checks only the exception's
                // message id.
                Assert.Equal((BomMessage)233, Assert.Throws<BomException>(() => host.Start()).MessageId);
            }
        }
    }
}
