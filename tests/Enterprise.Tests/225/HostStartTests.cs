using System;
using System.IO;
using System.ServiceModel;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;
using JalvoVan.Std.Sequence.Service.Common.Requests;
using JalvoVan.Std.Sequence.Service.Host;
using Xunit;

namespace Enterprise.Tests.Part225
{
    /// <summary>
    /// The sequence service as its start builds it: the server services read the configuration set and load
    /// the class object id provider (035) by name, which opens its own engine and session on the PLM database
    /// the host defines.
    /// </summary>
    public class HostStartTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "seqhost-" + Guid.NewGuid().ToString("N"));
        private readonly string previousFolder = Environment.GetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER");
        private readonly ServiceHost host;

        public HostStartTests()
        {
            // a configuration folder of its own, so that no hash key of an earlier run validates a cache file
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigurationSettings", "Data", "Default");
            Directory.CreateDirectory(Path.Combine(folder, "Data", "Default"));
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(folder, "Data", "Default", Path.GetFileName(file)));
            Environment.SetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER", folder);
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            foreach (string file in new[] { "PlmDatabase.INI", "PlmDatabase.xml" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file));
            PlmDatabase.Define(Path.Combine(folder, "PlmDatabase.INI"));
            host = Program.Open(new WCFSequenceService(), "127.0.0.1", 8744);
        }

        public void Dispose()
        {
            host.Close();
            lock (SmEngineClass.HostDatabases) SmEngineClass.HostDatabases.Clear();
            Environment.SetEnvironmentVariable("JALVOVAN_CONFIGURATION_FOLDER", previousFolder);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AllocatesClassObjectIdsOfThePlmDatabase()
        {
            RequestParameters parameters = new RequestParameters();
            parameters.Add("ClassId", "12");
            parameters.Add("DatabaseReplicaId", "1"); // PlmDatabase.INI's replica identifier
            AllocateRequest request = new AllocateRequest("ClassObjectId", parameters.ToString(), "USID1");
            IWCFSequenceService client = new ChannelFactory<IWCFSequenceService>(new BasicHttpBinding(), "http://127.0.0.1:8744/SequenceService").CreateChannel();

            Assert.Equal(new[] { "1-5", "6-10" }, client.Allocate("USID1", new[] { request, request }));
            // a restarted service defines the database again from its files and goes on from the last id handed out
            lock (SmEngineClass.HostDatabases) SmEngineClass.HostDatabases.Clear();
            SmEngineClass restarted = new SmEngineClass();
            restarted.Init(Path.Combine(folder, "PlmDatabase.INI"));
            Assert.True(restarted.DatabaseList[0].LastObjectId >= 10);

            parameters = new RequestParameters();
            parameters.Add("ClassId", "12");
            parameters.Add("DatabaseReplicaId", "unknown");
            Assert.ThrowsAny<FaultException>(() => client.Allocate("USID1", new[] { new AllocateRequest("ClassObjectId", parameters.ToString(), "USID1") }));
        }
    }
}
