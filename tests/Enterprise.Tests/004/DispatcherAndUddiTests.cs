/*
 * Exercises framework pieces directly, without the servlets: a simulated server manager on a
 * loopback port, the native-environment parser, a UDDI publish and inquiry round trip, the
 * registry-URL check, and a server pool XML file. SimulatedServerManager sets a Java system
 * property that turns simulation on, then starts a launcher on a port found free just before. Each
 * test that uses it stops the launcher in finally. xUnit calls Dispose after each test, which
 * clears whatever session a test made current on the thread.
 */
using System;
using System.Net;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjwsinfra.catjwsicppdispatcher;
using com.quavanex.catjwsinfra.uddi;
using com.quavanex.uddiitf;
using Xunit;

namespace Enterprise.Tests.Part004
{
    public class DispatcherAndUddiTests : IDisposable
    {
        /// <summary>No session stays current on the test thread.</summary>
        public void Dispose()
        {
            CATSession.setCurrentSession(null);
        }

        /// <summary>The simulated server manager, started on a free port.</summary>
        static ServerManagerLauncher SimulatedServerManager(out int port)
        {
            // A Java system property holds for the whole process, and nothing here clears it, so
            // it stays set for every later test.
            java.lang.System.setProperty("CATJWS_SIMULATION_SERVER", "true");
            // Binding to port 0 lets the system pick a free port. Stopping the listener releases
            // that port for the launcher to bind.
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ServerManagerLauncher launcher = new ServerManagerLauncher();
            launcher.start(port);
            return launcher;
        }

        [Fact]
        public void SimulatedServerManagerAuthenticatesStartsAndStopsServers()
        {
            int port;
            ServerManagerLauncher launcher = SimulatedServerManager(out port);
            try
            {
                RemoteHost host = new RemoteHost("127.0.0.1", port, 1, null, null, "sleep", null, "lambda", "beta", 1000, 3);
                // With a launcher started for this test, the first client id and the first server
                // id both come back as "00001", and one instance is counted after the start.
                string clientId = host.authenticate();
                Assert.Equal("00001", clientId);
                string serverId = host.startServer(clientId, new string[] { "30" });
                Assert.Equal("00001", serverId);
                Assert.Equal(1, host.getCurrentInstances());

                ServerManagerClient client = new ServerManagerClient("127.0.0.1", port, false);
                System.Threading.Thread.Sleep(1000);
                client.stopServer(clientId, serverId);
                // The first stop removes the server, so a second stop with the same ids names a
                // server the manager no longer knows. The manager reports that as the error id
                // UnknownServer.
                ServerManagerException e = Assert.Throws<ServerManagerException>(() => client.stopServer(clientId, serverId));
                Assert.Equal("UnknownServer", e.getErrorId());
            }
            finally
            {
                launcher.stop();
            }
        }

        [Fact]
        public void PasswordWithAmpersandAuthenticatesAtTheSimulatedServerManager()
        {
            int port;
            ServerManagerLauncher launcher = SimulatedServerManager(out port);
            try
            {
                // The password carries an '&'. The test only requires that authenticate returns an
                // id rather than null.
                Assert.NotNull(new RemoteHost("127.0.0.1", port, 1, null, null, "sleep", null, "lambda", "R&D2024", 1000, 3).authenticate());
            }
            finally
            {
                launcher.stop();
            }
        }

        [Fact]
        public void NativeEnvironmentWithAnEmptyValueKeepsKeysAndValuesPaired()
        {
            // The input writes each key and value as a length, a semicolon, then the text: HOME
            // with a value of length 0, then LANG with the two characters fr. An empty value must
            // not shift LANG into the value slot.
            java.util.Hashtable variables = com.quavanex.catjwsinfra.catjwsicppdispatcher.Environment.convertToMap("4;HOME0;4;LANG2;fr");
            Assert.Equal("", variables.get("HOME"));
            Assert.Equal("fr", variables.get("LANG"));
        }

        [Fact]
        public void UddiBusinessIsPublishedAndFoundThroughTheConnection()
        {
            string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "uddi-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(root, "resources/settings"));
            // The settings file goes under resources/settings of the folder that becomes
            // CATInstallPath below.
            System.IO.File.WriteAllText(System.IO.Path.Combine(root, "resources/settings/UDDIRegistry.CATSetting"), "CATUDDIPublisherUsr = publisher\nCATUDDIPublisherPwd = c2VjcmV0\n");
            CATEnvironment env = new CATEnvironment("Uddi");
            env.setValue("CATInstallPath", root);
            env.setValue("CATUDDIInquiryURL", "http://127.0.0.1/uddi/inquire.asmx");
            env.setValue("CATUDDIPublishURL", "http://127.0.0.1/uddi/publish.asmx");
            CATSession session = new CATSession("uddi", env);
            // The connection is built from a session that is also current; Dispose clears it after
            // the test.
            CATSession.setCurrentSession(session);
            Connection connection = new Connection(session);
            UddiFactory factory = connection.getFactory();
            IBusinessEntity business = factory.createBusinessEntity();
            java.util.Vector names = new java.util.Vector();
            names.addElement(factory.createName("JWS Test Company", "en"));
            business.setNames(names);
            IBusinessDetail saved = connection.getPublishProxy().saveBusiness(business);
            // The key comes from the detail that saveBusiness returns. The inquiry below must
            // return that same key for the saved name.
            string key = ((IBusinessEntity)saved.getBusinessEntities().elementAt(0)).getBusinessKey();

            java.util.Vector found = connection.getInquiryProxy().findBusiness("JWS Test Company").getBusinessInfos();
            Assert.Equal(1, found.size());
            Assert.Equal(key, ((IBusinessInfo)found.elementAt(0)).getBusinessKey());
            // A name that matches nothing gives an empty list rather than null.
            Assert.Equal(0, connection.getInquiryProxy().findBusiness("Nobody").getBusinessInfos().size());
        }

        [Fact]
        public void UddiConnectionNeedsTheRegistryUrls()
        {
            // No registry URL is set on this environment, so building a Connection fails at once
            // with the inquiry URL message.
            CATSession session = new CATSession("uddi", new CATEnvironment("NoUddi"));
            UDDIConnectionException e = Assert.Throws<UDDIConnectionException>(() => new Connection(session));
            Assert.Equal("UDDI inquiry URL is null", e.getMessage());
        }

        [Fact]
        public void ServerPoolFileGivesThePoolSizeAndHosts()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ServerPool-" + Guid.NewGuid().ToString("N") + ".xml");
            System.IO.File.WriteAllText(file, "<ServerPool poolSize=\"3\"><Host name=\"h1\" port=\"4010\" shell=\"srv\" user=\"u\" password=\"p\"/><Other/></ServerPool>");
            XmlElement root = (XmlElement)XmlElement.xmlApplication.readXmlStream(new java.io.FileReader(file));
            // The file gives poolSize 3 and one Host element. The Other element yields no child,
            // and the timeout of 60000 is taken though the file names none.
            RemoteConnectionManager.Servers servers = RemoteConnectionManager.Servers.fromXML(root);
            Assert.Equal(3, servers.getPoolSize());
            java.util.Enumeration hosts = servers.getChildren();
            RemoteHost host = (RemoteHost)hosts.nextElement();
            Assert.Equal("h1", host.getHostName());
            Assert.Equal(4010, host.getHostPort());
            Assert.Equal("srv", host.getShell());
            Assert.Equal(60000, host.getTimeOut());
            Assert.False(hosts.hasMoreElements());
        }
    }
}
