/*
 * Drives the SOAP server transport directly with hand-built envelopes against one in-memory
 * service directory. It checks that a service with array and bean parameters comes back unchanged
 * from a category query and is gone after removal. The post helper wraps each operation element in
 * an envelope that declares the xsi and xsd prefixes the operations use, runs it through the
 * transport and returns the response text. All calls share the directory passed in, so the order
 * add, query, remove matters.
 */
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.directory.impl;
using com.quavanex.catjwsinfra.transport.soap;
using Xunit;

namespace Enterprise.Tests.Part008
{
    /// <summary>The service directory's operations posted to the SOAP server transport, as the service router hands them on.</summary>
    public class SoapParameterTests
    {
        private static string post(ServiceDirectory directory, string operation)
        {
            Part004.Server.Enter();
            Part004.Request r = new Part004.Request("POST", "", "<?xml version='1.0'?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>"
                + operation + "</soap:Body></soap:Envelope>");
            new IWsServerTransportDsSoapImpl().invoke(new ServletWsRequest(r), directory, ServiceDescriptor.getDescriptorById("CATServiceDirectory"));
            // Any status other than 200 fails the test here with the response body as its message,
            // so callers only ever see successful responses.
            Assert.True(r.Status == 200, r.Text);
            return r.Text;
        }

        [Fact]
        public void ArrayAndBeanParametersRoundTrip()
        {
            ServiceDirectory directory = new ServiceDirectory();
            string category = "<item><name xsi:type=\"xsd:string\">type</name><value xsi:type=\"xsd:string\">stamp</value></item>";
            string service = "<item><serviceId xsi:type=\"xsd:string\">com:example:Stamp</serviceId><accessPoint xsi:type=\"xsd:string\">http://127.0.0.1/servicerouter?service=com!example!Stamp</accessPoint>"
                + "<description xsi:nil=\"true\"/><interface><interfaceId xsi:type=\"xsd:string\">urn:com:example:IStamp</interfaceId></interface><categorization>" + category + "</categorization></item>";
            post(directory, "<addServices><services>" + service + "</services></addServices>");
            // The response must echo the service item exactly, including the nil description and
            // the nested categorization, so the serializer's element order and xsi attributes are
            // part of what is checked.
            Assert.Contains("<queryServicesResponse><return>" + service + "</return></queryServicesResponse>", post(directory, "<queryServices><categorizations>" + category + "</categorizations></queryServices>"));
            post(directory, "<removeServices><serviceIds><item xsi:type=\"xsd:string\">com:example:Stamp</item></serviceIds></removeServices>");
            Assert.Null(directory.queryService("com:example:Stamp"));
        }
    }
}
