/*
 * Checks the service manager and servlets against the shared install that Server builds. It covers
 * lookups by id and category, local interface lookup, the skipped Broken descriptor, the locked
 * directory, SOAP calls and faults, the WSDL servlet, and a remote proxy over Server's HTTP
 * listener. Each test first makes Server.Session current, either directly or through post, and
 * Dispose clears it after the test. post wraps an operation in a SOAP envelope and hands it as a
 * POST, with the service named in the query, to a new SOAP servlet. The outcome is read from
 * Request's Status and Text.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.directory;
using com.quavanex.catjwsinfra.transport.soap;
using Xunit;

namespace Enterprise.Tests.Part004
{
    public class ServiceTests : IDisposable
    {
        /// <summary>No session stays current on the test thread.</summary>
        public void Dispose()
        {
            CATSession.setCurrentSession(null);
        }

        private static string envelope(string operation)
        {
            return "<?xml version='1.0' encoding='UTF-8'?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>"
                + operation + "</soap:Body></soap:Envelope>";
        }

        private static Request post(string service, string operation)
        {
            Server.Enter();
            Request r = new Request("POST", "service=" + service, envelope(operation));
            new CATSOAPServlet().request("", Server.Session, r);
            return r;
        }

        [Fact]
        public void PublishedServicesAreFoundByIdAndCategory()
        {
            Server.Enter();
            CATServiceManagerBase manager = (CATServiceManagerBase)CATServiceManager.getInstance();
            ServiceInfo info = manager.getServiceDirectory().queryService(Server.ServiceId);
            // The access point names the service with '!' in place of the id's ':'.
            Assert.Equal(Server.Url + "/servicerouter?service=com!quavanex!test!Calc", info.getAccessPoint());
            Assert.Equal(Server.InterfaceId, info.getInterface().getInterfaceId());

            java.util.Hashtable categories = new java.util.Hashtable();
            categories.put("type", "calculator");
            // type=calculator finds Calc alone. Reusing the table with type=none replaces that
            // entry and finds nothing.
            java.util.Vector found = manager.findServices(categories);
            Assert.Equal(1, found.size());
            Assert.Equal(Server.ServiceId, ((CategorizedService)found.elementAt(0)).getId());
            categories.put("type", "none");
            Assert.Equal(0, manager.findServices(categories).size());

            // findService returns an object the test casts to ICalc and calls locally: 2 + 3 gives
            // 5.
            ICalc calc = (ICalc)manager.findService(Server.ServiceId);
            Assert.Equal(5, calc.add(2, 3));
        }

        [Fact]
        public void LocalServiceGivesItsInterfaceAndUrlWithoutUrnKeepsItsId()
        {
            Server.Enter();
            CATServiceManager manager = CATServiceManager.getInstance();
            InterfaceDescriptor itf = (InterfaceDescriptor)manager.getInterface(Server.ServiceId);
            Assert.Equal(Server.InterfaceId, itf?.getId());
            // An access point whose service parameter is a bare name comes back from getServiceId
            // unchanged.
            Assert.Equal(Server.Url + "/servicerouter?service=Calc", manager.getServiceId(Server.Url + "/servicerouter?service=Calc"));
        }

        [Fact]
        public void BrokenDescriptorIsSkippedAndLockedDirectoryRefusesChanges()
        {
            Server.Enter();
            // The Broken descriptor's poolSize "many" keeps it from being found. CalcCaa still is,
            // so one bad file does not stop the others from loading.
            Assert.Null(ServiceDescriptor.getDescriptorById("com:quavanex:test:Broken"));
            Assert.NotNull(ServiceDescriptor.getDescriptorById(Server.CaaServiceId));
            ServiceInfo other = new ServiceInfo();
            other.setServiceId("com:quavanex:test:Other");
            // Adding to the locked directory throws, and the check below shows that no entry was
            // added.
            CATServiceException e = Assert.Throws<CATServiceException>(() => new ServiceDirectoryRedirector().addServices(new ServiceInfo[] { other }));
            Assert.Equal("The local service directory is locked", e.getMessage());
            Assert.Null(((CATServiceManagerBase)CATServiceManager.getInstance()).getServiceDirectory().queryService("com:quavanex:test:Other"));
        }

        [Fact]
        public void SoapPostReachesTheServiceAndUnknownServiceGetsFault()
        {
            // Both arguments are typed ints, 2 and 40, so add returns 42 inside addResponse.
            Request r = post("com!quavanex!test!Calc", "<ns1:add xmlns:ns1=\"urn:x\"><a xsi:type=\"xsd:int\">2</a><b xsi:type=\"xsd:int\">40</b></ns1:add>");
            Assert.True(200 == r.Status, r.Text);
            Assert.Contains("<addResponse><return xsi:type=\"xsd:int\">42</return></addResponse>", r.Text);

            r = post("com!quavanex!test!Nothing", "<add/>");
            Assert.Equal(500, r.Status);
            Assert.Contains("<faultstring>Unknown service com:quavanex:test:Nothing</faultstring>", r.Text);

            // A GET with an empty query is answered with the POST message rather than a call.
            r = new Request("GET", "", null);
            new CATSOAPServlet().request("", Server.Session, r);
            Assert.Contains("HTTP POST must be used", r.Text);
        }

        [Fact]
        public void ServiceErrorAndUnknownOperationBecomeFaults()
        {
            // a = -1 makes Calc.add throw. The exception's message becomes the faultstring under a
            // Receiver fault code, with status 500.
            Request r = post("com!quavanex!test!Calc", "<add><a>-1</a><b>1</b></add>");
            Assert.Equal(500, r.Status);
            Assert.True(r.Text.Contains("<faultcode>soap:Receiver</faultcode><faultstring>negative operand</faultstring>"), r.Text);

            // Only one argument is given, and no add takes one argument, so the call ends in a
            // fault.
            r = post("com!quavanex!test!Calc", "<add><a>1</a></add>");
            Assert.Equal(500, r.Status);
            Assert.Contains("No operation add with 1 arguments", r.Text);
        }

        [Fact]
        public void WsdlServletDescribesCaaServicesOnly()
        {
            Server.Enter();
            // The colons are percent-encoded; Request.getParameter unescapes them before the
            // servlet sees the id.
            Request r = new Request("GET", "service=com%3Aquavanex%3Atest%3ACalcCaa", null);
            new CATWSDLServlet().request("", Server.Session, r);
            Assert.Contains("<soap:address location=\"" + Server.Url + "/servicerouter?service=com!quavanex!test!CalcCaa\"/>", r.Text);
            Assert.Contains("location=\"" + Server.Url + "/file/resources/wsdl/CATJWSTest/Calc/ICalc.wsdl\"", r.Text);
            Assert.Contains("<port binding=\"ns1:ICalcBinding\" name=\"CalcCaaPort\">", r.Text);

            r = new Request("GET", "service=com%3Aquavanex%3Atest%3ACalc", null);
            new CATWSDLServlet().request("", Server.Session, r);
            // Calc's descriptor sits in the internal folder, and the WSDL servlet answers 404 for
            // it.
            Assert.Equal(404, r.Status);
        }

        [Fact]
        public void RemoteProxyCallsThePublishedServiceOverHttp()
        {
            // Listen starts the listener only once. The proxy's HTTP posts reach Server's thread,
            // which routes them to the SOAP servlet.
            Server.Listen();
            Server.Enter();
            ServiceInfo info = ((CATServiceManagerBase)CATServiceManager.getInstance()).getServiceDirectory().queryService(Server.ServiceId);
            ICalc calc = (ICalc)GenericRemoteProxy.createProxy(InterfaceDescriptor.getDescriptor(info.getInterface().getInterfaceId()), info.getAccessPoint(), new IWsClientTransportDsSoapImpl());
            Assert.Equal(7, calc.add(3, 4));
            // Non-ASCII text and markup characters must survive the SOAP encoding in both
            // directions.
            Assert.Equal("héllo <x>", calc.echo("héllo <x>"));
            // The service's exception crosses as a fault and is thrown again on the client with
            // its message intact.
            CATServiceException e = Assert.Throws<CATServiceException>(() => calc.add(-2, 1));
            Assert.Equal("negative operand", e.getMessage());
        }
    }
}
