/*
 * Sends requests through the ASP.NET worker-request model to the IIS servlet manager, so each
 * request takes the HttpContext path that the web application's handler uses. WebRequest supplies
 * the verb, the body and the few headers the pipeline asks for. Serve runs ProcessRequest, then
 * flushes, and the caller reads the response status and bytes from the request object. RouterTests
 * sets CATInstallPath and makes the test session current through Server before each request. The
 * first use of Server runs its static constructor once, which builds the shared install and
 * session.
 */
using System;
using System.Text;
using System.Web;
using com.quavanex.catjsystem.catjsydotnet;
using Xunit;

namespace Enterprise.Tests.Part004
{
    /// <summary>A request to the web application's servlets, handed on as 002's handler does; a body makes it a POST.</summary>
    public class WebRequest : Part160.Request
    {
        private byte[] _body;
        public WebRequest(string path, string query, byte[] body) : base(path, query) { _body = body; }
        public override string GetHttpVerbName() { return _body == null ? "GET" : "POST"; }
        public override byte[] GetPreloadedEntityBody() { return _body; }
        /// <summary>
        /// The whole body is handed over at once, so the pipeline reads nothing more from the
        /// worker request.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override string GetKnownRequestHeader(int index)
        {
            // Host is always given. Content type and length are given only with a body; a 300-byte
            // body gives "300". Every other header is null.
            return index == HeaderHost ? "127.0.0.1" : _body == null ? null : index == HeaderContentType ? "text/xml; charset=utf-8" : index == HeaderContentLength ? _body.Length.ToString() : null;
        }

        public static WebRequest Serve(string path, string query, byte[] body)
        {
            WebRequest request = new WebRequest(path, query, body);
            HttpContext context = new HttpContext(request);
            new CATIISServletManager().ProcessRequest(context);
            // Flush pushes the buffered response into the worker request, where Status and Body
            // are read afterwards.
            context.Response.Flush();
            return request;
        }
    }

    /// <summary>The shipped service directory reached through the servlets as 002's handler hands them each request.</summary>
    public class RouterTests
    {
        private static WebRequest serve(string path, string query, string body)
        {
            // the web application's CATInstallPath: the framework's install folder (environment, sessions), then 004's
            Environment.SetEnvironmentVariable("CATInstallPath", Server.Install("160") + ";" + Server.Install("004"));
            Server.Enter();
            return WebRequest.Serve(path, query, body == null ? null : Encoding.UTF8.GetBytes(body));
        }

        [Fact]
        public void DirectoryServiceAnswersSoapAndItsWsdlAndUnknownServiceIsRefused()
        {
            string query = "<?xml version='1.0'?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>"
                + "<queryService><serviceId xsi:type=\"xsd:string\">CATServiceDirectory</serviceId></queryService></soap:Body></soap:Envelope>";
            WebRequest r = serve("/servicerouter.catservlet", "service=CATServiceDirectory", query);
            string text = Encoding.UTF8.GetString(r.Body.ToArray());
            Assert.True(r.Status == 200, text);
            // The directory's answer carries Server.Url, host and port, as the service's access
            // point.
            Assert.Contains("<accessPoint xsi:type=\"xsd:string\">" + Server.Url + "/servicerouter?service=CATServiceDirectory</accessPoint><description xsi:type=\"xsd:string\">internal services management</description>"
                + "<interface><interfaceId xsi:type=\"xsd:string\">urn:com:quavanex:CATJWSInfra:directory:IServiceDirectory</interfaceId></interface>", text);

            r = serve("/wsdl.catservlet", "service=CATServiceDirectory", null);
            text = Encoding.UTF8.GetString(r.Body.ToArray());
            Assert.Contains("<port binding=\"ns1:IServiceDirectoryBinding\" name=\"CATServiceDirectoryPort\">    <soap:address location=\"http://127.0.0.1/servicerouter?service=CATServiceDirectory\"/>", text);
            Assert.Contains("location=\"http://127.0.0.1/file/resources/wsdl/CATJWSInfra/directory/IServiceDirectory.wsdl\"", text);

            // The query writes the service id with '!' separators, and the fault reports it with
            // ':'.
            r = serve("/servicerouter.catservlet", "service=com!quavanex!none", query);
            Assert.Equal(500, r.Status);
            Assert.Contains("<faultstring>Unknown service com:quavanex:none</faultstring>", Encoding.UTF8.GetString(r.Body.ToArray()));
        }
    }
}
