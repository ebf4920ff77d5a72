// The halves of JS0GROUPINFRA's classes that the file lacks: the local proxy's call, the server
// manager simulator's request loop and the client manager's service lookup.
namespace com.quavanex.catjwsinfra {
public partial class GenericLocalProxy
{
    /// <summary>
    /// Calls the service's implementation class (created on the first call) with the interface
    /// method; an exception thrown by the service comes out as itself.
    /// </summary>
    public virtual object invoke(object proxy, System.Reflection.MethodInfo method, object[] args)
    {
        if (_trace.isActivated())
            _trace.println("GenericLocalProxy.invoke(" + method.Name + ")");
        // The implementation is created on the first call and reused by every later call on this
        // proxy.
        if (_impl == null)
            _impl = java.lang.Class.FromType(_descriptor.getJavaClass()).newInstance();
        try
        {
            // Reflection wraps anything the implementation throws in a TargetInvocationException.
            return method.Invoke(_impl, args);
        }
        catch (System.Reflection.TargetInvocationException e)
        {
            // Rethrows the inner exception with its own stack trace, so callers catch the
            // service's own exception type. Throw() never returns, and the bare throw after it
            // only lets the catch block end.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            throw;
        }
    }
}

public partial class CATServiceManagerClient
{
    /// <summary>
    /// Uses the two-argument lookup with check set to true.
    /// </summary>
    public override object findService(string targetService)
    {
        return findService(targetService, true);
    }

    /// <summary>
    /// A proxy to the service: its access point and interface are asked of the service directory
    /// named by CATJWSServiceDirectory, the proxy is kept for later calls; null for an unknown id.
    /// </summary>
    public override object findService(string targetService, bool check)
    {
        // The cache is keyed by the target exactly as given, while the interface table below is
        // keyed by the normalized id. Two spellings of one service therefore get two proxies.
        object proxy = _serviceIdToProxy.get(targetService);
        if (proxy != null)
            return proxy;
        string serviceId = getServiceId(targetService);
        // The variable is read again on every cache miss. When it is undefined, the lookup throws
        // a RuntimeException instead of returning null.
        _currentServiceDirectoryUri = CATServiceUtilities.getInstance().getCurrentEnvironment().getValue("CATJWSServiceDirectory", null);
        if (_currentServiceDirectoryUri == null)
            throw new java.lang.RuntimeException("CATJWSServiceDirectory variable not defined");
        com.quavanex.catjwsinfra.directory.ServiceInfo info = getServiceDirectory().queryService(serviceId);
        // An unknown id or interface caches nothing, so each later call queries the directory
        // again.
        if (info == null)
            return null;
        InterfaceDescriptor itf = InterfaceDescriptor.getDescriptor(info.getInterface().getInterfaceId());
        if (itf == null)
            return null;
        proxy = GenericRemoteProxy.createProxy(itf, info.getAccessPoint(), getTransport());
        _serviceIdToProxy.put(targetService, proxy);
        _serviceIdToItfDescriptor.put(serviceId, itf);
        return proxy;
    }
}
}

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher {
public partial class ServerManagerSimulator
{
    /// <summary>
    /// Answers the server manager's HTTP requests one connection at a time: the body is
    /// &lt;HTML&gt;key=value?...&lt;/HTML&gt; as ServerManagerClient reads it, or errorId/errorMsg.
    /// </summary>
    public virtual void run()
    {
        // Serves connections one by one until accept fails, for example when the server socket is
        // closed, which ends the thread.
        while (true)
        {
            java.net.Socket socket;
            try
            {
                socket = _serverSocket.accept();
            }
            catch (System.Exception)
            {
                return;
            }
            try
            {
                java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.InputStreamReader(socket.getInputStream()));
                // Only the request line matters: the headers are skipped up to the blank line, and
                // any body is never read.
                string line = reader.readLine();
                string header;
                while ((header = reader.readLine()) != null && header.Length > 0) { }
                string body;
                try
                {
                    // The command is chosen by prefix of the request line. A line matching no
                    // command, or no line at all, becomes a BadRequest body.
                    if (line != null && line.StartsWith(AUTHENTICATE))
                        body = handleAuthenticate(_toKeyValuePairs(arguments(line, AUTHENTICATE)));
                    else if (line != null && line.StartsWith(STARTSERVER))
                        body = handleStartServer(_toKeyValuePairs(arguments(line, STARTSERVER)));
                    else if (line != null && line.StartsWith(STOPSERVER))
                        body = handleStopServer(_toKeyValuePairs(arguments(line, STOPSERVER)));
                    else
                        throw new java.lang.IllegalArgumentException(BAD_FORMAT);
                }
                catch (java.lang.IllegalArgumentException e)
                {
                    // Only IllegalArgumentException becomes an error body, and it is still sent
                    // with status 200, since the errors travel inside the HTML.
                    body = "errorId=BadRequest?errorMsg=" + e.getMessage();
                }
                byte[] html = System.Text.Encoding.ASCII.GetBytes("<HTML>" + body + "</HTML>");
                // Content-Length is the byte count of the ASCII-encoded HTML, and the connection
                // is closed after each answer.
                byte[] head = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: " + html.Length + "\r\nConnection: close\r\n\r\n");
                java.io.OutputStream output = socket.getOutputStream();
                // The cast through System.Array reinterprets the byte array as sbyte[] without
                // copying.
                output.write((sbyte[])(System.Array)head);
                output.write((sbyte[])(System.Array)html);
                output.flush();
                socket.close();
            }
            catch (System.Exception exception)
            {
                // Any other failure is printed, and the loop goes on to the next connection.
                java.lang.System.@out.println(exception.ToString());
            }
        }
    }

    /// <summary>
    /// Takes the text after the command up to the first space, dropping the protocol part. For
    /// command C and line "Ca=1?b=2 HTTP/1.1", the result is "a=1?b=2".
    /// </summary>
    private static string arguments(string line, string command)
    {
        string args = line.Substring(command.Length);
        int end = args.IndexOf(' ');
        return end < 0 ? args : args.Substring(0, end);
    }

    /// <summary>Launches the named server with the values of arg0, arg1... as its command line.</summary>
    public virtual string handleStartServer(java.util.Hashtable args)
    {
        // clientId must be present, although its value is not used here.
        if (args.get("clientId") == null)
            throw new java.lang.IllegalArgumentException("unspecified clientId");
        string name = (string)args.get("name");
        if (name == null)
            throw new java.lang.IllegalArgumentException("unspecified name");
        System.Text.StringBuilder commandLine = new System.Text.StringBuilder();
        // Arguments are joined from arg0 upward and stop at the first missing index. With arg0=a,
        // arg1=b and arg3=d, the command line is "a b".
        for (int i = 0; args.containsKey("arg" + i); i++)
            commandLine.Append(i == 0 ? "" : " ").Append((string)args.get("arg" + i));
        string serverId;
        // The lock keeps the increment and the read together, so concurrent starts get distinct
        // ids.
        lock (this)
        {
            ++_serverId;
            serverId = padWithZeros(java.lang.Integer.toString(_serverId), 5);
        }
        java.lang.System.@out.println("handleStartServer(" + name + " " + commandLine + ") --> " + serverId);
        // The launch runs on its own thread, so the id is answered without waiting for the process
        // to start.
        new java.lang.Thread(new Launch(name, commandLine.ToString(), serverId, _processes)).start();
        return "serverId=" + serverId;
    }

    public virtual string handleStopServer(java.util.Hashtable args)
    {
        string serverId = (string)args.get("serverId");
        if (serverId == null)
            throw new java.lang.IllegalArgumentException("unspecified serverId");
        // An id with no entry in the process table gets an UnknownServer body instead of an
        // exception.
        System.Diagnostics.Process p = (System.Diagnostics.Process)_processes[serverId];
        if (p == null)
            return "error=unknown server?errorId=UnknownServer?errorMsg=no server " + serverId;
        try
        {
            // A failing Kill is ignored and the entry is removed anyway, so a later stop of the
            // same id reports it unknown.
            p.Kill();
        }
        catch (System.Exception)
        {
        }
        _processes.Remove(serverId);
        return "stopped=" + serverId;
    }
}
}
