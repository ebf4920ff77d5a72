/*
 * Builds one shared test install and session for these tests, and on demand a loopback HTTP
 * server. The static constructor copies the Calc descriptors, interface and WSDL into a fresh temp
 * folder, and adds a Broken descriptor whose poolSize is not a number. It then builds the
 * environment and session, makes the session current, and registers the service directory. Only
 * after that does it point CATJWSServiceDirectory at Url. Enter makes Session current on the
 * calling thread, which both the tests and the listener thread do before each servlet call.
 * Request is the in-memory servlet request; the servlets leave the status, content type and
 * response bytes in its public fields.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjwsinfra;

namespace Enterprise.Tests.Part004
{
    /// <summary>
    /// The test install (descriptors of the Calc service, internal and CAA, its interface and WSDL),
    /// the session the servlets run in, and an HTTP listener on 127.0.0.1 that hands each request
    /// to the servlet its path names, as the servlet engine does.
    /// </summary>
    public static class Server
    {
        /// <summary>
        /// The ids use ':' separators. In query strings and access points they appear with '!'
        /// instead, as the tests show.
        /// </summary>
        public const string ServiceId = "com:quavanex:test:Calc", CaaServiceId = "com:quavanex:test:CalcCaa", InterfaceId = "urn:com:quavanex:CATJWSTest:Calc:ICalc";
        /// <summary>
        /// Static field initializers run in declaration order, before the static constructor. Port
        /// is therefore set when Url is built, and both are set when the constructor uses Url.
        /// </summary>
        public static readonly int Port = freePort();
        public static readonly string Url = "http://127.0.0.1:" + Port;
        public static readonly CATSession Session;
        private static HttpListener _listener;

        static Server()
        {
            string root = Path.Combine(Path.GetTempPath(), "catjws-" + Guid.NewGuid().ToString("N"));
            // The source files sit in a 004 folder beside the test assembly.
            string data = Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "004");
            copy(data, "Calc.xmlsd", root, "resources/descriptors/internal/Calc.xmlsd");
            copy(data, "CalcCaa.xmlsd", root, "resources/descriptors/CalcCaa.xmlsd");
            copy(data, "ICalc.xmlid", root, "resources/descriptors/CATJWSTest/Calc/ICalc.xmlid");
            copy(data, "ICalc.wsdl", root, "resources/wsdl/CATJWSTest/Calc/ICalc.wsdl");
            // This write needs the resources/descriptors/internal folder, which the first copy
            // creates. Placed earlier, it would fail with DirectoryNotFoundException.
            File.WriteAllText(Path.Combine(root, "resources/descriptors/internal/Broken.xmlsd"), "<service><id>com:quavanex:test:Broken</id><poolSize>many</poolSize></service>");
            CATEnvironment env = new CATEnvironment("JWSTest");
            // then 004's install folder, which ships the service directory's descriptors
            env.setValue("CATInstallPath", root + ";" + Install("004"));
            Session = new CATSession("jws", env);
            Session.setProperty("HTTP.Server", Url);
            Session.setProperty("HTTP.ContextPath", "/");
            CATSession.setCurrentSession(Session);
            InternalServiceManager.setServiceDirectory(Session);
            // Published to the local directory; later lookups name this server's directory.
            env.setValue("CATJWSServiceDirectory", Url);
        }

        /// <summary>The install folder of part NNN in the checkout.</summary>
        public static string Install(string part, [System.Runtime.CompilerServices.CallerFilePath] string file = null)
        {
            // CallerFilePath is fixed when the caller is compiled. For this file, three levels up
            // from tests/Enterprise.Tests/004 is the folder that holds tests, and the first folder
            // named like 004_* gives its install folder. With no match, the indexing throws.
            return Directory.GetDirectories(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "../../..")), part + "_*")[0] + "/install";
        }

        private static void copy(string data, string name, string root, string rel)
        {
            string f = Path.Combine(root, rel);
            Directory.CreateDirectory(Path.GetDirectoryName(f));
            // File.Copy throws if the target exists; the root is new for each process, so no
            // target does.
            File.Copy(Path.Combine(data, name), f);
        }

        /// <summary>
        /// Port 0 lets the system choose a free port. The listener is stopped at once, so the port
        /// is free for the HttpListener.
        /// </summary>
        private static int freePort()
        {
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        /// <summary>Makes the test session current on this thread (the servlet engine does it per request).</summary>
        public static void Enter()
        {
            CATSession.setCurrentSession(Session);
        }

        public static void Listen()
        {
            // The lock and the null check let only the first caller start a listener. Later calls
            // return at once.
            lock (typeof(Server))
            {
                if (_listener != null)
                    return;
                _listener = new HttpListener();
                // HttpListener prefixes must end with '/'.
                _listener.Prefixes.Add(Url + "/");
                _listener.Start();
                new System.Threading.Thread(() =>
                {
                    while (true)
                    {
                        // GetContext blocks until a request arrives, so the thread serves one
                        // request at a time.
                        HttpListenerContext c = _listener.GetContext();
                        // The session is current per thread, so this listener thread must make it
                        // current itself.
                        Enter();
                        var request = new Request(c.Request.HttpMethod, c.Request.Url.Query.TrimStart('?'), new StreamReader(c.Request.InputStream).ReadToEnd());
                        // Paths starting with /wsdl go to the WSDL servlet; every other path goes
                        // to the SOAP servlet.
                        CATServlet servlet = c.Request.Url.AbsolutePath.StartsWith("/wsdl") ? (CATServlet)new CATWSDLServlet() : new CATSOAPServlet();
                        servlet.request("", Session, request);
                        // Status and content type are set before the body is written, because
                        // HttpListener sends the headers with the first output.
                        c.Response.StatusCode = request.Status;
                        c.Response.ContentType = request.ContentType;
                        byte[] body = request.Body.ToArray();
                        c.Response.OutputStream.Write(body, 0, body.Length);
                        c.Response.Close();
                    }
                }) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>One servlet request and its response in memory.</summary>
    public class Request : CATServletRequest
    {
        private string _method, _query;
        private byte[] _input;
        /// <summary>
        /// Stays 200 unless a servlet calls sendError.
        /// </summary>
        public int Status = 200;
        public string ContentType;
        public MemoryStream Body = new MemoryStream();
        private java.io.OutputStream _output;

        public Request(string method, string query, string body)
        {
            _method = method;
            _query = query;
            // A null body becomes an empty input, so getInput and getContentLength still work.
            _input = Encoding.UTF8.GetBytes(body ?? "");
            _output = new Out(Body);
        }

        public string Text { get { return Encoding.UTF8.GetString(Body.ToArray()); } }

        public string getParameter(string iName)
        {
            // Returns the first pair starting with the name and '=', unescaped; %3A becomes ':'. A
            // missing name gives null.
            foreach (string pair in _query.Split('&'))
                if (pair.StartsWith(iName + "="))
                    return Uri.UnescapeDataString(pair.Substring(iName.Length + 1));
            return null;
        }
        public java.util.Hashtable getParameters() { return null; }
        public java.util.Enumeration getParameterNames() { return null; }
        /// <summary>
        /// Every request reports this path, whatever URL the listener received.
        /// </summary>
        public string getRequestURI() { return "/servicerouter"; }
        public java.io.OutputStream getOutput() { return _output; }
        public java.io.PrintWriter getWriter() { return null; }
        public java.io.InputStream getInput()
        {
            sbyte[] b = new sbyte[_input.Length];
            // BlockCopy copies the bits unchanged, so bytes above 127 become negative sbytes, as
            // Java byte arrays expect.
            Buffer.BlockCopy(_input, 0, b, 0, b.Length);
            return new java.io.ByteArrayInputStream(b);
        }
        public string getContentType() { return "text/xml"; }
        public int getContentLength() { return _input.Length; }
        public void setCache(bool iCache) { }
        public void sendRedirect(string iURL) { }
        public void sendFullRedirect(string iFullURL) { }
        public string getHeader(string iName) { return null; }
        public CATBrowserProperties getBrowserProperties() { return null; }
        public string getRemoteHost() { return "127.0.0.1"; }
        public void sendError(int iCode) { Status = iCode; }
        public void setContentType(string iMimeType) { ContentType = iMimeType; }
        public void setContentLength(int iLength) { }
        public void setDateHeader(string iHeader, long iTime) { }
        public void setHeader(string iName, string iValue) { }
        public string getMethod() { return _method; }
        public void resetResponse() { }

        private class Out : java.io.OutputStream
        {
            private MemoryStream _m;
            public Out(MemoryStream m) { _m = m; }
            /// <summary>
            /// Java's OutputStream sends array writes through write(int) by default, so this one
            /// override fills Body. Only the low 8 bits are kept.
            /// </summary>
            public override void write(int b) { _m.WriteByte((byte)b); }
        }
    }
}
