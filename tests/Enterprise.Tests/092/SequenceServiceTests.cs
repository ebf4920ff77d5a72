using System;
using System.IO;
using System.ServiceModel;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Sequence.Service;
using JalvoVan.Std.Sequence.Service.Common;
using JalvoVan.Std.Sequence.Service.Common.Configuration;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;
using JalvoVan.Std.Sequence.Service.Common.Requests;
using JalvoVan.Std.Sequence.Service.Configuration;
using JalvoVan.Std.Sequence.Service.Host;
using JalvoVan.Std.Sequence.Service.Providers;
using JalvoVan.Std.Sequence.Service.Providers.Interfaces;
using Xunit;

namespace Enterprise.Tests.Part092
{
    /// <summary>
    /// The sequence service over WCF on 127.0.0.1, configured from the host's configuration set.
    /// The class object id provider (035) is created by the providers manager from that
    /// configuration with its engine, session and utility seams pointed at the PLM stand-in: one
    /// database (replica R1) whose object id counter is the shared session utility's.
    /// </summary>
    public class SequenceFixture : IDisposable, ISmEngineProvider, ISmRawSessionUtilitiesProvider
    {
        private readonly SmEngineClass engine = new SmEngineClass();
        private readonly SmSessionUtilClass counter = new SmSessionUtilClass();
        /// <summary>
        /// A GUID-named folder per fixture keeps repeated or parallel runs from sharing
        /// configuration files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "seqconfig-" + Guid.NewGuid().ToString("N"));
        private readonly ServiceHost host;
        /// <summary>
        /// Field initializers run before the constructor body overwrites the variable, so this
        /// keeps the earlier value for Dispose; null if it was unset, and setting null removes it
        /// again.
        /// </summary>
        private readonly string previousFolder = Environment.GetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER");

        public SequenceFixture()
        {
            // Configuration files come from the test output's ConfigurationSettings/Data/Default
            // and are copied into the same Data/Default layout under the temporary folder.
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigurationSettings", "Data", "Default");
            Directory.CreateDirectory(Path.Combine(folder, "Data", "Default"));
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(folder, "Data", "Default", Path.GetFileName(file)));
            // Set process-wide before any configuration services are created below.
            Environment.SetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER", folder);

            // The Content callback adds the sequence.user login to the database session's user
            // meta info.
            engine.DatabaseList.Add(new SmDatabaseClass { Alias = "PLM", Password = "plm", ReplicaIdentifier = "R1",
                Content = s => s.UserMetaInfoObject.Users.Add(new SmUserMetaInfoClass.User { Login = "sequence.user", Password = "PASSWORD_PLACEHOLDER" }) });
            SmSessionClass database = new SmSessionClass();
            database.Init(engine, "test", "SMTEAM32.INI");
            // The counter is bound to this database session, and GetSmRawSessionUtil returns it
            // for any session, so every provider call draws on one object id counter.
            counter.Init(database);

            SmSessionClass configurationSession = new SmSessionClass();
            ServerConfiguration configuration = new ServerConfiguration(new ConfigurationServices(configurationSession));
            // The binder receives this fixture, a new SmSessionProvider and this fixture again, in
            // that order. That is the order of the arguments every bound object's constructor
            // gets.
            ProvidersManager providers = new ProvidersManager(configuration, new Binder(this, new SmSessionProvider(), this));
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            host = Program.Open(new WCFSequenceService(new ServerServices(providers, configuration, new ServerCacheAllocatorFactory())), "127.0.0.1", 8743);
        }

        public ISmEngine GetSmEngine() { return engine; }

        /// <summary>
        /// Ignores the session argument and returns the one shared counter.
        /// </summary>
        public ISmRawSessionUtil GetSmRawSessionUtil(ISmSession smSession) { return counter; }

        public IWCFSequenceService Client()
        {
            // Each call builds a new ChannelFactory and channel to /SequenceService on the port
            // the host was opened on.
            return new ChannelFactory<IWCFSequenceService>(new BasicHttpBinding(), "http://127.0.0.1:8743/SequenceService").CreateChannel();
        }

        public void Dispose()
        {
            host.Close();
            Environment.SetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER", previousFolder);
            Directory.Delete(folder, true);
        }

        /// <summary>The assembly binder, handing the provider's seams to its constructor.</summary>
        private class Binder : IAssemblyBinder
        {
            private readonly AssemblyBinder binder = new AssemblyBinder();
            private readonly object[] seams;

            public Binder(params object[] seams) { this.seams = seams; }

            public void SetAssemblyInstance(string assemblyName) { binder.SetAssemblyInstance(assemblyName); }

            public void GetObjectFromAssembly(string typeName, out object objectInstance, object[] parameters)
            {
                // Ignores the parameters passed by the caller and substitutes the seams given at
                // construction. Every object created through this binder therefore gets the engine
                // provider, session provider and utilities provider.
                binder.GetObjectFromAssembly(typeName, out objectInstance, seams);
            }
        }
    }

    public class SequenceServiceTests : IClassFixture<SequenceFixture>
    {
        private readonly SequenceFixture fixture;

        public SequenceServiceTests(SequenceFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AllocateHandsOutClassObjectIdsInOrderAndRefillsTheCache()
        {
            // Targets class 12 in replica R1, the one database the fixture created.
            RequestParameters parameters = new RequestParameters();
            parameters.Add("ClassId", "12");
            parameters.Add("DatabaseReplicaId", "R1");
            AllocateRequest request = new AllocateRequest("ClassObjectId", parameters.ToString(), "USID1");
            IWCFSequenceService client = fixture.Client();

            // The same request object is sent several times, and each entry is answered with its
            // own range.
            string[] first = client.Allocate("USID1", new[] { request, request });
            string[] second = client.Allocate("USID1", new[] { request, request, request });

            // 20 ids a provider call, 5 a request: the fifth request finds the cache empty.
            Assert.Equal(new[] { "1-5", "6-10" }, first);
            // Traced: the first call draws ids 1-20 and hands out 1-5 and 6-10. The second hands
            // out 11-15 and 16-20, then the refill continues at 21, giving 21-25.
            Assert.Equal(new[] { "11-15", "16-20", "21-25" }, second);
        }

        [Fact]
        public void UnknownProviderIsRefused()
        {
            // Nothing is expected to match no configured provider, so the service answers with a
            // fault.
            AllocateRequest request = new AllocateRequest("Nothing", "ClassId;1", "USID1");
            Assert.ThrowsAny<FaultException>(() => fixture.Client().Allocate("USID1", new[] { request }));
        }

        [Fact]
        public void DeallocateIsNotSupportedByClassObjectIds()
        {
            // ThrowsAny accepts any FaultException subtype, so the test does not depend on the
            // fault's detail type.
            DeAllocateRequest request = new DeAllocateRequest("ClassObjectId", "ClassId;12", "1-5", "USID1");
            Assert.ThrowsAny<FaultException>(() => fixture.Client().Deallocate("USID1", new[] { request }));
        }
    }
}
