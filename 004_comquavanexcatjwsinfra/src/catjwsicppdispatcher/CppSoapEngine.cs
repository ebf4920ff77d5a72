/*
 * The C++ server process's side of the dispatcher link. ServerListener.run connects back to the
 * dispatcher and reads one-byte commands; for each 'R' it reads the header line and passes it,
 * with the socket's streams, to CppSoapEngine.process. process runs the service through
 * CppServerBridge and buffers the whole answer in memory, then writes the status line and the
 * chunked body. While the service runs, that buffer sits in a per-thread static, so text the
 * native engine pushes on the same thread joins the answer. Environment.setup builds the process's
 * environment and session once, and the two getInstance methods load their implementations by
 * class name.
 */
namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    using com.quavanex.catjsystem;

    /// <summary>
    /// Serves, inside a C++ server process, the requests the dispatcher forwards on the listener's
    /// connection: each one ('R', "contentType!uri!serviceId" line, chunked SOAP message) goes to
    /// the service through the C++ server bridge, and its answer goes back as a "status!contentType"
    /// line and a chunked message. The native SOAP engine adds text to the answer with pushMessage.
    /// </summary>
    public class CppSoapEngine
    {
        /// <summary>
        /// Each thread has its own buffer, so requests served on different threads never mix their
        /// pushed text.
        /// </summary>
        [System.ThreadStatic]
        private static java.io.ByteArrayOutputStream _answer;
        private IWsServerTransport _transport = new DSWsServerTransport();

        public static void pushMessage(string message)
        {
            // Null when no request is in progress on this thread; the message is then dropped.
            if (_answer != null)
                _answer.write(com.ms.vjsharp.lang.StringImpl.getBytes(message));
        }

        /// <summary>
        /// Example: the head "text/xml!/svc/a!Svc1" splits into content type, URI and service id. A
        /// missing URI or id becomes "". fields[0] is never null, so the "text/xml" fallback below
        /// applies only if the service sets a null content type.
        /// </summary>
        public virtual void process(string head, java.io.InputStream input, java.io.OutputStream output)
        {
            string[] fields = head.Split('!');
            EngineRequest request = new EngineRequest(fields[0], fields.Length > 1 ? fields[1] : "", input);
            // Set before the service runs so that pushMessage calls made during the invocation
            // land in this request's answer.
            _answer = request._output;
            try
            {
                // An empty id is looked up like any other; no descriptor leads to status 404 with
                // an empty body.
                ServiceDescriptor descriptor = ServiceDescriptor.getDescriptorById(fields.Length > 2 ? fields[2] : "");
                if (descriptor == null)
                    request.sendError(404);
                else
                {
                    CppServerBridge bridge = CppServerBridge.getInstance();
                    // Any exception from creating or invoking the service gives status 500, but
                    // bytes already written to the buffer stay and are still sent.
                    bridge.invokeService(_transport, request, descriptor, bridge.instantiateService(descriptor));
                }
            }
            catch (System.Exception)
            {
                request.sendError(500);
            }
            finally
            {
                // Cleared in every case, so later pushMessage calls on this thread cannot write
                // into a finished answer.
                _answer = null;
            }
            // Written only after the invocation, because the service may change both status and
            // content type while it runs; example "404!text/xml\n".
            output.write(com.ms.vjsharp.lang.StringImpl.getBytes(request._status + "!" + (request._contentType ?? "text/xml") + "\n"));
            CATChunkedOutputStream chunked = new CATChunkedOutputStream(output);
            // The buffered answer goes out in one write, followed by the chunked end marker.
            sbyte[] bytes = request._output.toByteArray();
            chunked.write(bytes, 0, bytes.Length);
            chunked.endOfStream();
        }

        /// <summary>
        /// Adapts one forwarded request to IWsRequest: reads unchunk the incoming body, and writes
        /// go to a memory buffer.
        /// </summary>
        private class EngineRequest : IWsRequest
        {
            internal string _contentType;
            internal int _status = 200;
            private string _uri;
            private java.io.InputStream _input;
            internal java.io.ByteArrayOutputStream _output = new java.io.ByteArrayOutputStream();

            public EngineRequest(string contentType, string uri, java.io.InputStream input)
            {
                _contentType = contentType;
                _uri = uri;
                _input = new CATChunkedInputStream(input);
            }

            public virtual string getContentType() { return _contentType; }
            /// <summary>
            /// The body arrives chunked, so its length is not known in advance.
            /// </summary>
            public virtual int getContentLength() { return -1; }
            public virtual string getRequestURI() { return _uri; }
            public virtual void setContentType(string iContentType) { _contentType = iContentType; }
            public virtual void setContentLength(int iContentLength) { }
            public virtual java.io.InputStream getInput() { return _input; }
            public virtual java.io.OutputStream getOutput() { return _output; }
            /// <summary>
            /// Only records the status; the answer is still sent with whatever body was written.
            /// </summary>
            public virtual void sendError(int iStatus) { _status = iStatus; }
        }
    }

    // The listener's loop in the C++ server process: it calls the dispatcher back and serves the
    // requests it forwards until shutdown ('T' is the dispatcher's keep-alive).
    public partial class ServerListener
    {
        /// <summary>
        /// Serves requests one at a time on a single connection until _alive turns false, the
        /// stream ends or an exception occurs.
        /// </summary>
        public virtual void run()
        {
            CATSession.setCurrentSession(_theSession);
            java.net.Socket socket = null;
            try
            {
                socket = new java.net.Socket(_host, _port);
                java.io.InputStream input = socket.getInputStream();
                java.io.OutputStream output = socket.getOutputStream();
                while (_alive)
                {
                    // Polling with a 50 ms sleep, instead of a blocking read, lets the loop see
                    // _alive turn false between requests.
                    if (input.available() == 0)
                    {
                        java.lang.Thread.sleep(50);
                        continue;
                    }
                    int command = input.read();
                    if (command == -1)
                        break;
                    if (command != 'R')
                        continue;
                    System.Text.StringBuilder head = new System.Text.StringBuilder();
                    int ch;
                    // The header runs up to '\n', which is consumed but not kept; each byte is
                    // taken as one char.
                    while ((ch = input.read()) != -1 && ch != '\n')
                        head.Append((char)ch);
                    _engine.process(head.ToString(), input, output);
                    output.flush();
                }
            }
            catch (System.Exception e)
            {
                if (trace.isActivated())
                    trace.printStackTrace(e);
            }
            finally
            {
                // Runs on every exit path, so the listener always reads as stopped afterwards.
                if (socket != null)
                    socket.close();
                _alive = false;
                _messageLoopThread = null;
            }
        }
    }

    // The native environment handed to the CLR: a session on the environment built from its
    // variables, current on the calling thread.
    public abstract partial class Environment
    {
        public static void setup(java.util.Hashtable variables)
        {
            // Only the first call takes effect; later calls are ignored even if their variables
            // differ.
            if (_initialized)
                return;
            _env = new com.quavanex.catjsystem.catjsyenv.CATEnvironment("CppServer");
            for (java.util.Enumeration e = variables.keys(); e.hasMoreElements(); )
            {
                string key = (string)e.nextElement();
                // Every key and value must be a string, or the cast throws.
                _env.setValue(key, (string)variables.get(key));
            }
            _trace = CATTrace.getTrace(TRACENAME);
            // The session id is a new GUID in its 32-hex-digit form without hyphens.
            _session = new CATSession(System.Guid.NewGuid().ToString("N"), _env);
            CATSession.setCurrentSession(_session);
            // Set last, so a call that throws before this point leaves setup to be retried.
            _initialized = true;
        }
    }

    // The C++ process's implementations of these two, in the CLR bridge (part 080), found by name.
    public abstract partial class CppEnvironment
    {
        public static CppEnvironment getInstance()
        {
            // Created on the first call and reused afterwards.
            if (_instance == null)
                _instance = (CppEnvironment)java.lang.Class.forName("com.quavanex.catjwsinfra.clrbridge.CppEnvironmentClr").newInstance();
            return _instance;
        }
    }

    public abstract partial class CppServerBridge
    {
        public static CppServerBridge getInstance()
        {
            if (_instance == null)
                _instance = (CppServerBridge)java.lang.Class.forName("com.quavanex.catjwsinfra.clrbridge.CppServerBridgeClr").newInstance();
            return _instance;
        }
    }
}
