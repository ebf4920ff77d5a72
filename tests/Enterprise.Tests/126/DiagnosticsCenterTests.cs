using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using JalvoVan.Std.Diagnostics.Center.Services.Threads;
using JalvoVan.Std.Diagnostics.Center.Host;
using JalvoVan.Std.Diagnostics.Common.Agents;
using JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Requests;
using JalvoVan.Std.Diagnostics.Common.Contracts.DataContracts.Responses;
using JalvoVan.Std.Diagnostics.Common.Contracts.ServiceContracts;
using JalvoVan.Std.Diagnostics.Common.Logging;
using JalvoVan.Std.Diagnostics.Common.Packaging;
using JalvoVan.Std.Diagnostics.Common.Utils;
using Npgsql;
using Xunit;

namespace Enterprise.Tests.Part126
{
    /// <summary>The diagnostics center started as its host does, on 127.0.0.1, called over WCF.</summary>
    public class CenterFixture : IDisposable
    {
        /// <summary>
        /// Read by the center through the environment and also by Count, which queries the
        /// LogMessages table directly.
        /// </summary>
        public const string Connection = "Host=127.0.0.1;Username=catjsy;Password=catjsy;Database=catjsy";
        /// <summary>
        /// Unique per fixture, so files from earlier runs cannot collide; Dispose deletes the
        /// folder recursively.
        /// </summary>
        public readonly string Packages = Path.Combine(Path.GetTempPath(), "diag-packages-" + Guid.NewGuid().ToString("N"));
        private readonly CenterHost host = new CenterHost();

        public CenterFixture()
        {
            // Set process-wide before Start. The tests' own AgentManager and PackageManager
            // objects run in the same process, and the asserts expect them to see the same
            // database and folder as the host.
            Environment.SetEnvironmentVariable("DIAGNOSTICS_CENTER_CONNECTION", Connection);
            Environment.SetEnvironmentVariable("DIAGNOSTICS_CENTER_PACKAGES", Packages);
            // Keeps at least 64 worker and 64 I/O threads ready, so calls served by the host
            // inside this process start without waiting for the pool to grow.
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            host.Start("127.0.0.1", 8741);
        }

        public T Channel<T>(TransferMode mode = TransferMode.Buffered)
        {
            // MaxReceivedMessageSize at int.MaxValue lets whole package streams through.
            BasicHttpBinding binding = new BasicHttpBinding { TransferMode = mode, MaxReceivedMessageSize = int.MaxValue };
            string service = typeof(T).Name.Substring(1);
            return new ChannelFactory<T>(binding, "http://127.0.0.1:8741/" + service).CreateChannel();
        }

        public void Dispose()
        {
            // Stops the host before deleting the folder it writes into.
            host.Stop();
            Directory.Delete(Packages, true);
        }
    }

    public class DiagnosticsCenterTests : IClassFixture<CenterFixture>
    {
        private readonly CenterFixture center;

        public DiagnosticsCenterTests(CenterFixture center)
        {
            this.center = center;
        }

        [Fact]
        public void AgentRegistersKeepsAliveAndReceivesItsNextCommand()
        {
            IAgentControlService control = center.Channel<IAgentControlService>();
            control.Register(new RegisterRequest { MachineName = "agent-1", MachineIP = "127.0.0.1", OsVersion = "Linux", RegisterTime = DateTime.Now, LoggerInfo = new LoggerInfo { LogTypes = "Error" } });
            // A command queued directly through AgentManager is handed out by the next KeepAlive
            // and then cleared, so the second KeepAlive returns an empty command.
            new AgentManager().AddCommand("agent-1", "CollectLogs", "all");

            KeepAliveResponse first = control.KeepAlive(new KeepAliveRequest { MachineName = "agent-1", LastApplicationActivityTime = DateTime.Now });
            KeepAliveResponse second = control.KeepAlive(new KeepAliveRequest { MachineName = "agent-1", LastApplicationActivityTime = DateTime.Now });

            Assert.Equal("CollectLogs", first.Command);
            Assert.Equal("all", first.Parameters);
            Assert.Equal(string.Empty, second.Command);
            // Register stored the logger settings sent with it.
            Assert.Equal("Error", new AgentManager().GetAgent("agent-1").LoggerInfo.LogTypes);
        }

        /// <summary>
        /// Writes a definition listing one Added LogFiles item plus a readme, zips the folder,
        /// loads the zip into a MemoryStream starting at position 0, and deletes both temporary
        /// files.
        /// </summary>
        private static Stream ZippedPackage(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Package package = new Package { Name = name };
            package.Items.Add(new PackageItem { ExecutionHandler = "LogFiles", Status = PackageStatusEnum.Added });
            File.WriteAllText(Path.Combine(folder, Package.DefinitionFileName), new XmlFormatter<Package>().Serialize(package));
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "collect the logs");
            FolderZipper.Compress(folder, folder + ".zip");
            MemoryStream zip = new MemoryStream(File.ReadAllBytes(folder + ".zip"));
            Directory.Delete(folder, true);
            File.Delete(folder + ".zip");
            return zip;
        }

        [Fact]
        public void PackageIsUploadedDecompressedAndDownloaded()
        {
            IPackageTransferService transfer = center.Channel<IPackageTransferService>(TransferMode.Streamed);

            // Upload derives package name p1 from p1.zip, unpacks it under Packages/p1, marks it
            // imported with the uploader as creator, and creates a folder for the LogFiles item.
            UploadPackageResponse uploaded = transfer.Upload(new UploadPackageRequest { FileName = "p1.zip", UserId = "admin", FileContent = ZippedPackage("p1") });
            DownloadPackageResponse downloaded = transfer.Download(new DownloadPackageRequest { PackageName = "p1" });

            Assert.Equal("p1", uploaded.PackageName);
            Package imported = new PackageManager(null).LoadPackage("p1");
            Assert.True(imported.IsImported);
            Assert.Equal("admin", imported.CreatorUserId);
            Assert.True(File.Exists(Path.Combine(center.Packages, "p1", "readme.txt")));
            Assert.True(Directory.Exists(Path.Combine(center.Packages, "p1", "LogFiles")));
            string copy = Path.Combine(center.Packages, "download");
            Directory.CreateDirectory(copy);
            // The download is unzipped into a separate folder so its readme can be compared with
            // the uploaded text.
            using (FileStream file = File.Create(Path.Combine(copy, "p1.zip")))
                downloaded.FileContent.CopyTo(file);
            FolderZipper.Decompress(copy, copy, "p1.zip");
            Assert.Equal("collect the logs", File.ReadAllText(Path.Combine(copy, "readme.txt")));
        }

        [Fact]
        public void UploadNamedWithTheClientsFolderIsStoredByItsFileName()
        {
            IPackageTransferService transfer = center.Channel<IPackageTransferService>(TransferMode.Streamed);

            // The folder part of FileName is dropped: the zip is stored as Packages/p3.zip and
            // unpacked into Packages/p3.
            UploadPackageResponse uploaded = transfer.Upload(new UploadPackageRequest { FileName = "exports/p3.zip", UserId = "admin", FileContent = ZippedPackage("p3") });

            Assert.Equal("p3", uploaded.PackageName);
            Assert.True(File.Exists(Path.Combine(center.Packages, "p3.zip")));
            Assert.True(File.Exists(Path.Combine(center.Packages, "p3", "readme.txt")));
        }

        [Fact]
        public void ExecutedPackageIsCompressedByThePackagingThread()
        {
            IPackageTransferService transfer = center.Channel<IPackageTransferService>(TransferMode.Streamed);
            transfer.Upload(new UploadPackageRequest { FileName = "p2.zip", UserId = "admin", FileContent = ZippedPackage("p2") });
            // Its only item is still merely Added, so the package is not yet ready to complete.
            Assert.False(new PackageManager(null).LoadPackage("p2").IsReadyToComplete());

            // Reporting LogFiles as executed by agent-1 is what lets the packaging pass complete
            // p2.
            center.Channel<IAgentControlService>().UpdatePackage(new UpdatePackageRequest { ExecutionHandler = "LogFiles", PackageName = "p2", MachineName = "agent-1" });
            // One pass of the packaging thread; it then sleeps until interrupted. It saves the package
            // complete, then moves its new zip in place, so the test waits for that zip.
            string zip = Path.Combine(center.Packages, "p2.zip");
            // Deleting the uploaded zip means the wait below can only see the zip written by the
            // pass.
            File.Delete(zip);
            // The pass runs on a thread of its own; ThreadInterruptedException from its sleep is
            // the expected way out and is swallowed.
            Thread pass = new Thread(() => { try { new PackagingThread().ThreadFunc(); } catch (ThreadInterruptedException) { } });
            pass.Start();
            // Polls up to 100 times at 100 ms, about 10 seconds, then interrupts regardless; if
            // the zip never appeared, the asserts below fail.
            for (int i = 0; i < 100 && !File.Exists(zip); i++)
                Thread.Sleep(100);
            pass.Interrupt();
            pass.Join();

            Assert.True(new PackageManager(null).LoadPackage("p2").IsComplete);
            // Unpacks the new zip into p2-copy to check that the definition inside the archive is
            // complete, not only the one on disk.
            FolderZipper.Decompress(center.Packages, Path.Combine(center.Packages, "p2-copy"), "p2.zip");
            Assert.True(new XmlFormatter<Package>().Deserialize(File.ReadAllText(Path.Combine(center.Packages, "p2-copy", Package.DefinitionFileName))).IsComplete);
        }

        [Fact]
        public void FileOutsideThePackageRootIsRefused()
        {
            IPackageTransferService transfer = center.Channel<IPackageTransferService>(TransferMode.Streamed);
            // An absolute path outside the package folder comes back to the client as a fault.
            Assert.ThrowsAny<FaultException>(() => transfer.GetFile(new GetFileRequest { FileName = "/etc/passwd" }));
        }

        /// <summary>
        /// Counts rows by the split the center stores: the first 2000 characters in Message and the
        /// rest in ExtraMessage. For example, 2000 x's followed by a 36-character Guid is matched
        /// as Message of 2000 x's and ExtraMessage of the Guid, while a short text needs an empty
        /// ExtraMessage, hence coalesce.
        /// </summary>
        private static long Count(string message)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(CenterFixture.Connection))
            using (NpgsqlCommand command = new NpgsqlCommand("select count(*) from LogMessages where Message = @m and coalesce(ExtraMessage, '') = @e", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("m", message.Substring(0, Math.Min(message.Length, 2000)));
                command.Parameters.AddWithValue("e", message.Length > 2000 ? message.Substring(2000) : "");
                return (long)command.ExecuteScalar();
            }
        }

        [Fact]
        public void LogMessagesAreStoredAndLongOnesSplit()
        {
            string shortText = "disk full " + Guid.NewGuid();
            string longText = new string('x', 2000) + Guid.NewGuid();
            center.Channel<IAgentControlService>().Register(new RegisterRequest { MachineName = "agent-2", RegisterTime = DateTime.Now, LoggerInfo = new LoggerInfo() });
            // Marks agent-2's last error as read, so the test can see the Error message logged
            // below reset it.
            new AgentManager().SetAgentIsLastErrorRead("agent-2", true);

            center.Channel<ILogService>().Log(new[]
            {
                new LogMessage { LocalTime = DateTime.Now, AbsoluteTime = DateTime.UtcNow, LogType = "Error", MachineName = "agent-2", ProcessName = "agent", Context = "Disk", Message = shortText },
                new LogMessage { LocalTime = DateTime.Now, AbsoluteTime = DateTime.UtcNow, LogType = "Debug", MachineName = "agent-2", ProcessName = "agent", Context = "Disk", Message = longText }
            });

            Assert.Equal(1, Count(shortText));
            Assert.Equal(1, Count(longText));
            // Logging an Error message for agent-2 cleared its IsLastErrorRead flag.
            Assert.False(new AgentManager().GetAgent("agent-2").IsLastErrorRead);
        }
    }
}
