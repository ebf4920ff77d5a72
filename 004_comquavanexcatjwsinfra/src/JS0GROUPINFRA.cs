/*
 * Connects service interfaces to their implementations. It builds CLR dynamic proxies whose
 * handlers forward interface calls either to a client transport bound to a service URL or,
 * locally, to a service described by a ServiceDescriptor. CATServiceManagerBase and
 * CATServiceManagerClient read the service directory URI from the current session environment,
 * turn category filters into directory queries, and cache one directory proxy per URI.
 * ServerManagerSimulator binds a server socket, answers authentication requests with zero-padded
 * client ids, and launches external processes whose output it echoes to standard out. The C++
 * dispatcher classes are abstract bases whose shown static state is a trace object and a null
 * instance field.
 */
using System;
using System.IO;
using System.Collections;
using System.Threading;
using System.Diagnostics;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
namespace com.quavanex.catjwsinfra {
[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjsystem/catjsydynamicproxy/InvocationHandler;")]
public partial class GenericLocalProxy : com.quavanex.catjsystem.catjsydynamicproxy.InvocationHandler
{
    /// <summary>
    /// The proxy object handed to callers; it is created in the constructor with this instance as
    /// its invocation handler.
    /// </summary>
    private object _proxy;
    private com.quavanex.catjwsinfra.ServiceDescriptor _descriptor;
    private object _impl;
    private static readonly com.quavanex.catjsystem.CATTrace _trace = new com.quavanex.catjsystem.CATTrace("CATJWSI_INFRA.GenericLocalProxy");
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjwsinfra/ConfigurationException;")]
    public static object createProxy(com.quavanex.catjwsinfra.ServiceDescriptor descriptor)
    {
        // Callers receive the generated proxy, not the handler, so calls on it come back to this
        // handler.
        com.quavanex.catjwsinfra.GenericLocalProxy localProxy = new com.quavanex.catjwsinfra.GenericLocalProxy(descriptor);
        return localProxy.getDynamicProxy();
    }
    [com.ms.vjsharp.cor.JavaFlags(0)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjwsinfra/ConfigurationException;")]
    public GenericLocalProxy(com.quavanex.catjwsinfra.ServiceDescriptor descriptor)
    {
        // The proxy implements exactly one interface, the CLR type of the descriptor's Java class.
        // _descriptor is stored only after the proxy exists, so the proxy must not be used before
        // the constructor returns.
        System.Type interfaceType = java.lang.Class.ToType(descriptor.getInterfaceDescriptor().getJavaClass());
        System.Type[] interfaces = new System.Type[1] {interfaceType};
        this._proxy = com.quavanex.catjsystem.catjsydynamicproxy.Proxy.newProxyInstance(interfaces, this);
        this._descriptor = descriptor;
    }
    public virtual object getDynamicProxy()
    {
        return _proxy;
    }
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual object MemberwiseClone()
    {
        // ObjectImpl.clone runs first and its result is discarded; it is called for the
        // CloneNotSupportedException it may raise, as the attribute declares, before
        // base.MemberwiseClone makes the shallow copy.
        object self = this;
        com.ms.vjsharp.lang.ObjectImpl.clone(self);
        return base.MemberwiseClone();
    }
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString()
    {
        // Produces the Java-style object string through the runtime helper instead of the CLR
        // default.
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
} //end of namespace com.quavanex.catjwsinfra

namespace com.quavanex.catjwsinfra {
using System.Reflection;
/// <summary>
/// Forwards every call made on a proxied interface to a client transport, together with the
/// interface descriptor and the current service URL, and converts primitive values between CLR and
/// Java wrapper forms on the way out and back.
/// </summary>
[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjsystem/catjsydynamicproxy/InvocationHandler;")]
public class GenericRemoteProxy : com.quavanex.catjsystem.catjsydynamicproxy.InvocationHandler
{
    [com.ms.vjsharp.cor.JavaFlags(8)]
    public static com.quavanex.catjsystem.CATTrace _trace = new com.quavanex.catjsystem.CATTrace("CATJWSI_INFRA.GenericRemoteProxy");
    /// <summary>
    /// The proxy that createProxy returns; the handler itself is the object passed to
    /// newProxyInstance.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public object _dynamicProxy;
    /// <summary>
    /// Read again on every invoke, so a change through setServiceUrl applies to the next call made
    /// through the existing proxy.
    /// </summary>
    private string _serviceURL;
    private com.quavanex.catjwsinfra.InterfaceDescriptor _descriptor;
    private com.quavanex.catjwsinfra.IWsClientTransport _transport;
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjwsinfra/ConfigurationException;")]
    [com.ms.vjsharp.cor.JavaFlags(8)]
    public static object createProxy(com.quavanex.catjwsinfra.InterfaceDescriptor descriptor, string serviceUrl, com.quavanex.catjwsinfra.IWsClientTransport transport)
    {
        com.quavanex.catjwsinfra.GenericRemoteProxy remoteProxy = new com.quavanex.catjwsinfra.GenericRemoteProxy(descriptor, serviceUrl, transport);
        return remoteProxy._dynamicProxy;
    }
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/catjwsinfra/ConfigurationException;")]
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public GenericRemoteProxy(com.quavanex.catjwsinfra.InterfaceDescriptor descriptor, string serviceUrl, com.quavanex.catjwsinfra.IWsClientTransport transport)
    {
        // Unlike the local proxy, the Java class is turned into a CLR type directly with ToType,
        // and the single-element array makes the proxy implement only that interface.
        System.Type interfaceType = descriptor.getJavaClass().ToType();
        System.Type[] interfaces = new System.Type[1] {interfaceType};
        this._dynamicProxy = com.quavanex.catjsystem.catjsydynamicproxy.Proxy.newProxyInstance(interfaces, this);
        this._descriptor = descriptor;
        this._serviceURL = serviceUrl;
        this._transport = transport;
    }
    public virtual object getDynamicProxy()
    {
        return _dynamicProxy;
    }
    public virtual string getServiceUrl()
    {
        return _serviceURL;
    }
    public virtual void setServiceUrl(string url)
    {
        _serviceURL = url;
    }
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Throwable;")]
    public virtual object invoke(object proxy, System.Reflection.MethodInfo method, object[] args)
    {
        // The trace line names only the CLR method; arguments are not logged.
        if (_trace.isActivated())
            _trace.println("GenericRemoteProxy.invoke(" + method.Name + ")");
        // The transport takes a java.lang.reflect.Method, so one is built around the MethodInfo
        // through a non-public constructor found by the MethodInfo's runtime type. If no
        // constructor matches that type, ctor is null and the Invoke call below throws.
        System.Type methodWrapperType = typeof(java.lang.reflect.Method);
        System.Type[] ctorArgTypes = new System.Type[1] {method.GetType()};
        ConstructorInfo ctor = methodWrapperType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, ctorArgTypes, null);
        object[] ctorArgs = new object[1] {method};
        java.lang.reflect.Method javaMethod = (java.lang.reflect.Method) ctor.Invoke(ctorArgs);
        
        // The scan stops at the first primitive parameter, so args is copied only when at least
        // one parameter needs a Java wrapper.
        java.lang.Class[] paramTypes = javaMethod.getParameterTypes();
        bool hasPrimitive = false;
        int i;
        for (i = 0; i < paramTypes.Length; i++)
            if (paramTypes[i].isPrimitive())
            {
                hasPrimitive = true;
                break;
            };
        if (hasPrimitive)
        {
            // The copy keeps the caller's array unchanged; non-primitive arguments are passed
            // through as the same references.
            object[] wrappedArgs = new object[args.Length];
            int j;
            for (j = 0; j < paramTypes.Length; j++)
                if (paramTypes[j].isPrimitive())
                {
                    // Each boxed CLR primitive becomes its java.lang wrapper, e.g. an int 5
                    // becomes new java.lang.Integer(5). Booleans map to the shared Boolean.TRUE
                    // and Boolean.FALSE instances instead of new objects.
                    if (args[j] is bool)
                        wrappedArgs[j] = ((bool) args[j]) ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
                    else if (args[j] is sbyte)
                        wrappedArgs[j] = new java.lang.Byte((sbyte) args[j]);
                    else if (args[j] is char)
                        wrappedArgs[j] = new java.lang.Character((char) args[j]);
                    else if (args[j] is short)
                        wrappedArgs[j] = new java.lang.Short((short) args[j]);
                    else if (args[j] is int)
                        wrappedArgs[j] = new java.lang.Integer((int) args[j]);
                    else if (args[j] is long)
                        wrappedArgs[j] = new java.lang.Long((long) args[j]);
                    else if (args[j] is float)
                        wrappedArgs[j] = new java.lang.Float((float) args[j]);
                    else if (args[j] is double)
                        wrappedArgs[j] = new java.lang.Double((double) args[j]);
                }
                else
                    wrappedArgs[j] = args[j];
            // From here on the wrapped copy is what the transport sees.
            args = wrappedArgs;
        };
        // The transport gets the interface descriptor rather than the service descriptor, plus the
        // service URL read at this moment.
        object result = this._transport.invoke(_descriptor, javaMethod, args, _serviceURL);
        // For a primitive return type the Java wrapper is unwrapped back into a CLR value, e.g.
        // java.lang.Integer(7) becomes the int 7, so the proxy can hand it to a caller expecting a
        // CLR primitive. Other results, and wrappers of an unlisted type, are returned as they
        // are.
        if (javaMethod.getReturnType().isPrimitive())
            if (result is java.lang.Boolean)
                result = ((java.lang.Boolean) result).booleanValue();
            else if (result is java.lang.Byte)
                result = ((java.lang.Byte) result).byteValue();
            else if (result is java.lang.Character)
                result = ((java.lang.Character) result).charValue();
            else if (result is java.lang.Short)
                result = ((java.lang.Short) result).shortValue();
            else if (result is java.lang.Integer)
                result = ((java.lang.Integer) result).intValue();
            else if (result is java.lang.Long)
                result = ((java.lang.Long) result).longValue();
            else if (result is java.lang.Float)
                result = ((java.lang.Float) result).floatValue();
            else if (result is java.lang.Double)
                result = ((java.lang.Double) result).doubleValue();
        return result;
    }
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual object MemberwiseClone()
    {
        object self = this;
        com.ms.vjsharp.lang.ObjectImpl.clone(self);
        return base.MemberwiseClone();
    }
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
} //end of namespace com.quavanex.catjwsinfra

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher {
public abstract partial class CppEnvironment : System.Object
{
    private static com.quavanex.catjsystem.CATTrace _trace = new com.quavanex.catjsystem.CATTrace("CATJWSI_INFRA.catjwsicppdispatcher.CppEnvironment");
    /// <summary>
    /// Starts as null; no shown code assigns it.
    /// </summary>
    private static com.quavanex.catjwsinfra.catjwsicppdispatcher.CppEnvironment _instance = null;
    public abstract void setup();

    /// <summary>
    /// Splits the string on '#' into entries and each entry on '=' into key and value, then writes
    /// them as Java system properties. Example: "a=1#b#c=x=y" sets a to "1", b to "" and c to "x",
    /// because only the first two '=' tokens of an entry are read. Empty entries such as "##" are
    /// skipped by the tokenizer, and an empty string changes nothing.
    /// </summary>
    public static void setClrVmOptions(string clrVmOptions)
    {
        if (com.ms.vjsharp.lang.StringImpl.length(clrVmOptions) > 0)
        {
            java.util.Properties properties = java.lang.System.getProperties();
            java.util.StringTokenizer options = new java.util.StringTokenizer(clrVmOptions, "#");
            while (options.hasMoreTokens())
            {
                java.util.StringTokenizer pair = new java.util.StringTokenizer(options.nextToken(), "=");
                string key = pair.nextToken();
                // An entry with no '=' gets an empty value rather than null.
                string value = !pair.hasMoreTokens() ? "" : pair.nextToken();
                properties.put(key, value);
            };
            // The full property set is written back in one call after all entries are added.
            java.lang.System.setProperties(properties);
        }
    }
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone()
    {
        object self = this;
        com.ms.vjsharp.lang.ObjectImpl.clone(self);
        return base.MemberwiseClone();
    }
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
} //end of namespace com.quavanex.catjwsinfra.catjwsicppdispatcher

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher {
public abstract partial class CppServerBridge : System.Object
{
    private static com.quavanex.catjsystem.CATTrace _trace = new com.quavanex.catjsystem.CATTrace("CATJWSI_INFRA.catjwsicppdispatcher.CppServerBridge");
    private static com.quavanex.catjwsinfra.catjwsicppdispatcher.CppServerBridge _instance = null;
    /// <summary>
    /// Returns the service object for a descriptor; invokeService takes such an object as its last
    /// argument together with the transport and the request.
    /// </summary>
    public abstract object instantiateService(com.quavanex.catjwsinfra.ServiceDescriptor descriptor);
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
    public abstract void invokeService(com.quavanex.catjwsinfra.IWsServerTransport transport, com.quavanex.catjwsinfra.IWsRequest request, com.quavanex.catjwsinfra.ServiceDescriptor descriptor, object service);
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    public virtual object MemberwiseClone()
    {
        object self = this;
        com.ms.vjsharp.lang.ObjectImpl.clone(self);
        return base.MemberwiseClone();
    }
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
} //end of namespace com.quavanex.catjwsinfra.catjwsicppdispatcher

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher {
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;


[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
public partial class ServerManagerSimulator : java.lang.Runnable
{
    /// <summary>
    /// The three request prefixes include the method and the '?' that starts the query, so the text
    /// after the prefix is the query string in the form read by _toKeyValuePairs.
    /// </summary>
    private const string BAD_FORMAT = "Bad request format";
    private const string AUTHENTICATE = "GET /Authenticate?";
    private const string STARTSERVER = "GET /StartServer?";
    private const string STOPSERVER = "GET /StopServer?";
    /// <summary>
    /// Incremented under lock in handleAuthenticate, so concurrent callers each get a distinct
    /// number.
    /// </summary>
    private int _clientId;
    private int _serverId;
    /// <summary>
    /// Copies lines from a reader to standard output, each prefixed by header, until the stream
    /// ends; any exception is printed and the thread ends.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(42)]
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
    class Echo : java.lang.Runnable
    {
        StreamReader @in;
        string header;
        public Echo(string header,StreamReader @in)
        {          
            this.header = header;
            this.@in = @in;
        }

        public virtual void run()
        {
            try 
            {
                string line;
                // ReadLine returns null at end of stream, which happens once the process closes
                // that pipe, so the loop ends when the process does.
                while (null != (line=@in.ReadLine())) 
                {
                    java.lang.System.@out.println(header + line);
                    // Flushing after each line keeps the server output interleaved in the order it
                    // arrives.
                    java.lang.System.@out.flush();
                }
            }
            catch(System.Exception exception)
            {
                java.lang.System.@out.println(exception.ToString());
            }
                      
            return;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            object self = this;
            com.ms.vjsharp.lang.ObjectImpl.clone(self);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
    /// <summary>
    /// Starts one external process, drains its standard output and standard error on two daemon
    /// threads, records the process under id in the shared table, and then blocks until the process
    /// exits.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(42)]
    [com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
    class Launch : java.lang.Runnable
    {
        string filename;
        string args;
        string id;
        System.Collections.Hashtable proctable;
        public Launch(string filename,string args,string id,System.Collections.Hashtable proctable)
        {          
            this.filename = filename;
            this.args = args;
            this.id = id;
            this.proctable = proctable;
        }

        public virtual void run()
        {
            try
            {
                Process p = new Process();
                // Stream redirection requires UseShellExecute to be false; both streams are
                // redirected so that the Echo threads can read them.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.FileName = filename;
                p.StartInfo.Arguments = args;
                // Start must come before StandardOutput and StandardError are read, because those
                // readers exist only for a started process.
                p.Start();
                Echo sender = new Echo("SRVOUT >>> ",p.StandardOutput);
                java.lang.Thread senderThread = new java.lang.Thread(sender);
                // Daemon threads do not keep the Java runtime alive after the main threads finish.
                senderThread.setDaemon(true);
                senderThread.setName(id+"output");
                senderThread.start();
                Echo errorReceiver = new Echo("SRVERR >>> ",p.StandardError);
                java.lang.Thread errorThread = new java.lang.Thread(errorReceiver);
                errorThread.setDaemon(true);
                errorThread.setName(id+"output");
                errorThread.start();
                // Hashtable.Add throws if id is already present; that exception lands in the catch
                // below, so WaitForExit is not reached for this process.
                this.proctable.Add(id,p);
                // run blocks here for the life of the process, so a Launch is meant to run on its
                // own thread.
                p.WaitForExit();
            }
            catch(System.Exception exception)
            {
                java.lang.System.@out.println(exception.ToString());
            }
                        
            return;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            object self = this;
            com.ms.vjsharp.lang.ObjectImpl.clone(self);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }

    private java.net.ServerSocket _serverSocket;
    /// <summary>
    /// Maps each launch id to its Process; terminate reads it to kill every recorded process.
    /// </summary>
    private System.Collections.Hashtable _processes = new System.Collections.Hashtable();

    /// <summary>
    /// Binds the listening socket and then starts a daemon thread running this instance. A failed
    /// bind prints a message and throws a RuntimeException with no message, so no thread is
    /// started.
    /// </summary>
    public ServerManagerSimulator(int port)
    {
        java.lang.System.@out.println("ServerManagerSimulator()");

        try
        {
            _serverSocket = new java.net.ServerSocket(port);
            java.lang.System.@out.println("Bound to port " + port);
        }
        catch (java.io.IOException)
        {
            java.lang.System.@out.println("Unable to capture port " + port);
            throw new java.lang.RuntimeException();
        }
        java.lang.Thread thread = new java.lang.Thread(this);
        thread.setDaemon(true);
        thread.start();
        // Yielding gives the new thread a chance to start before the constructor returns.
        java.lang.Thread.@yield();
    }

    /// <summary>
    /// Needs "user" and "pwd" in the table; "code" is optional. Returns a string such as
    /// "clientId=00001" for the first call and "clientId=00002" for the second.
    /// </summary>
    public virtual string handleAuthenticate(java.util.Hashtable args)
    {
        string user = (string)args.get("user");
        if (user == null)
            throw new java.lang.IllegalArgumentException("unspecified user");

        string pwd = (string)args.get("pwd");
        if (pwd == null)
            throw new java.lang.IllegalArgumentException("unspecified user");
        // When present, the code appears in the log after a comma; otherwise nothing is appended.
        string code = (args.containsKey("code")) ? "," + (String)args.get("code")
            : "";
        string clientId;
        // Locking on this makes the increment and the read of _clientId one step, so two callers
        // cannot receive the same id.
        lock (this)
        {
            ++_clientId;
            clientId =  "clientId=" + padWithZeros(java.lang.Integer.toString(_clientId), 5);
        }
        // The password is replaced by "****" in the log line.
        java.lang.System.@out.println("handleAuthenticate(" + user + ", " + "****" + code + ") --> " + clientId);
        return clientId;
    }

    /// <summary>
    /// Parses a query string such as "user=a&amp;pwd=b" into {user=a, pwd=b}. A pair is split at
    /// its first '=', so "k=b=c" gives k -&gt; "b=c" and "k=" gives k -&gt; "". A repeated key
    /// keeps its last value, and an empty string gives an empty table.
    /// </summary>
    private static java.util.Hashtable _toKeyValuePairs(string args)
    {
        java.util.Hashtable hashtable = new java.util.Hashtable();
        java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(args, "&");
        while (tokenizer.hasMoreTokens())
        {
            string token = tokenizer.nextToken();
            int index = com.ms.vjsharp.lang.StringImpl.indexOf(token, "=");
            // A pair with no '=' rejects the whole query with BAD_FORMAT.
            if (index == -1)
                throw new java.lang.IllegalArgumentException(BAD_FORMAT);
            string key = com.ms.vjsharp.lang.StringImpl.substring(token, 0, index);
            string value = com.ms.vjsharp.lang.StringImpl.substring(token, index + 1);
            hashtable.put(key, value);
        }
        return hashtable;
    }

    /// <summary>
    /// Left-pads with '0' up to length: ("42", 5) gives "00042". Input already as long as length or
    /// longer, e.g. "123456", is returned unchanged.
    /// </summary>
    private string padWithZeros(string input, int length)
    {
        int n = length - com.ms.vjsharp.lang.StringImpl.length(input);
        if (n > 0)
        {
            char[] zeros = new char[n];
            for (int i = 0; (i < zeros.Length); i++) zeros[i] = '0';
            return new string(zeros) + input;
        }
        return input;
    }

    /// <summary>
    /// Kills each recorded process. An exception from one Kill, e.g. for a process that has already
    /// exited, is ignored so that the remaining processes are still reached.
    /// </summary>
    public virtual void terminate()
    {
        System.Collections.IEnumerator enumerator = _processes.Keys.GetEnumerator();
	    while(enumerator.MoveNext())
	    {
            try
            {
                Process p = (Process)_processes[enumerator.Current];
                p.Kill();
            }
            catch (System.Exception)
            {
            }
        }
    }
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual object MemberwiseClone()
    {
        object self = this;
        com.ms.vjsharp.lang.ObjectImpl.clone(self);
        return base.MemberwiseClone();
    }
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
} //end of namespace com.quavanex.catjwsinfra.catjwsicppdispatcher

namespace com.quavanex.catjwsinfra {
using com.quavanex.catjwsinfra.directory;
/// <summary>
/// Wraps one directory entry and exposes its id, its categories and a proxy looked up through the
/// service manager.
/// </summary>
public class CategorizedService
{
    private com.quavanex.catjwsinfra.directory.ServiceInfo _service;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public CategorizedService(com.quavanex.catjwsinfra.directory.ServiceInfo service)
    {
        this._service = service;
    }
    public virtual string getId()
    {
        return _service.getServiceId();
    }
    /// <summary>
    /// Looks the service up through the CATServiceManager singleton on every call; no proxy is kept
    /// in this object.
    /// </summary>
    public virtual object getProxy()
    {
        com.quavanex.catjwsinfra.CATServiceManager manager = com.quavanex.catjwsinfra.CATServiceManager.getInstance();
        return manager.findService(_service.getServiceId());
    }
    /// <summary>
    /// Builds a new table on each call, skipping null entries; if two entries share a name, the
    /// later value replaces the earlier one. A null categorization array yields an empty table.
    /// </summary>
    public virtual java.util.Hashtable getCategories()
    {
        java.util.Hashtable categories = new java.util.Hashtable();
        com.quavanex.catjwsinfra.directory.CategorizationInfo[] categorization = _service.getCategorization();
        if (categorization != null)
        {
            int i;
            for (i = 0; i < categorization.Length; i++)
                if (categorization[i] != null)
                    categories.put(categorization[i].getName(), categorization[i].getValue());
        };
        return categories;
    }
    public override string ToString()
    {
        // Builds the category table again, so this string costs a full getCategories call.
        return "[CategorizedService: " + getId() + " " + (getCategories()) + "]";
    }
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual object MemberwiseClone()
    {
        object self = this;
        com.ms.vjsharp.lang.ObjectImpl.clone(self);
        return base.MemberwiseClone();
    }
}
} //end of namespace com.quavanex.catjwsinfra

namespace com.quavanex.catjwsinfra {
using java.util;
/// <summary>
/// Shared logic for service managers: it finds services by category through a directory, picks a
/// client transport from a system property, and extracts service ids from URLs.
/// </summary>
[com.ms.vjsharp.cor.JavaFlags(1056)]
public abstract class CATServiceManagerBase : com.quavanex.catjwsinfra.CATServiceManager
{
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public com.quavanex.catjwsinfra.directory.IServiceDirectory _directory;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public com.quavanex.catjwsinfra.IWsClientTransport _dsTransport;
    [com.ms.vjsharp.cor.JavaFlags(0)]
    public com.quavanex.catjwsinfra.IWsClientTransport _caaTransport;
    /// <summary>
    /// Set by findServices from the session environment before the directory is requested;
    /// subclasses such as CATServiceManagerClient use it as their cache key.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public string _currentServiceDirectoryUri;
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public override com.quavanex.catjwsinfra.directory.IServiceDirectory getServiceDirectory()
    {
        // The base version only returns the stored directory, which may be null until
        // setServiceDirectory is called or a subclass fills it.
        if (mon.isTracing(1))
            mon.traceText("CATServiceManagerBase.getServiceDirectory()");
        return _directory;
    }
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public override void setServiceDirectory(com.quavanex.catjwsinfra.directory.IServiceDirectory iDirectory)
    {
        _directory = iDirectory;
    }
    /// <summary>
    /// Returns CategorizedService wrappers for the directory entries that match every name/value
    /// pair in categories. A missing session, environment or CATJWSServiceDirectory value throws a
    /// RuntimeException to the caller, while a CATServiceException is only traced and yields the
    /// services collected so far, usually none.
    /// </summary>
    public override Vector findServices(Hashtable categories)
    {
        Vector services = new Vector();
        try
        {
            com.quavanex.catjsystem.CATSession session = com.quavanex.catjsystem.CATSession.getCurrentSession();
            if (session == null)
                throw new java.lang.RuntimeException("No current CATSession");
            com.quavanex.catjsystem.catjsyenv.CATEnvironment env = session.getEnv();
            if (env == null)
                throw new java.lang.RuntimeException("No environment defined");
            // The URI must be stored before getServiceDirectory is called below, because the
            // client override picks its directory proxy by this field.
            _currentServiceDirectoryUri = env.getValue("CATJWSServiceDirectory", null);
            if (_currentServiceDirectoryUri == null)
                throw new java.lang.RuntimeException("CATJWSServiceDirectory variable not defined");
            int index;
            // The criteria array is sized from categories, and each key's value is read back from
            // the same table by name. An empty table produces an empty criteria array.
            com.quavanex.catjwsinfra.directory.CategorizationInfo[] criteria = new com.quavanex.catjwsinfra.directory.CategorizationInfo[categories.size()];
            java.util.Enumeration keys = categories.keys();
            index = 0;
            while (keys.hasMoreElements())
            {
                criteria[index] = new com.quavanex.catjwsinfra.directory.CategorizationInfo();
                criteria[index].setName((string) keys.nextElement());
                criteria[index].setValue((string) categories.get(criteria[index].getName()));
                index++;
            };
            
            // Uses the virtual getServiceDirectory, so a subclass can supply a cached remote
            // directory here. Null results and null entries are skipped.
            com.quavanex.catjwsinfra.directory.ServiceInfo[] serviceInfoArray = getServiceDirectory().queryServices(criteria);
            if (serviceInfoArray != null)
            {
                for (index = 0; index < serviceInfoArray.Length; index++)
                    if (serviceInfoArray[index] != null)
                        services.addElement(new com.quavanex.catjwsinfra.CategorizedService(serviceInfoArray[index]));
            };
        }
        catch (com.quavanex.catjwsinfra.CATServiceException cse)
        {
            // The exception is traced only when tracing is at level 1.
            if (mon.isTracing(1))
                mon.traceException("", cse);
        };
        return services;
    }
    /// <summary>
    /// The SOAP transport is chosen only when the CATJWS_TRANSPORT_SOAP system property equals
    /// "true" in any letter case; an unset property or any other value selects the other transport.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(20)]
    public sealed override IWsClientTransport getTransport()
    {
        if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("true",  java.lang.System.getProperty("CATJWS_TRANSPORT_SOAP")))
            return _caaTransport;
        return _dsTransport;
    }
    [com.ms.vjsharp.cor.JavaFlags(20)]
    public sealed override string getServiceId(string targetService)
    {
        string targetServiceId = null;
        if (com.ms.vjsharp.lang.StringImpl.startsWith(targetService, "http://"))
        {
            int index = (com.ms.vjsharp.lang.StringImpl.indexOf(targetService, "urn:"));
            targetServiceId = (index >= 0) ? com.ms.vjsharp.lang.StringImpl.substring(targetService, index) : targetService;
        }
        else
        {
            targetServiceId = targetService;
        };
        return targetServiceId;
    }
    [com.ms.vjsharp.cor.JavaFlags(4227076)]
    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public override object MemberwiseClone()
    {
        object self = this;
        com.ms.vjsharp.lang.ObjectImpl.clone(self);
        return base.MemberwiseClone();
    }
    [com.ms.vjsharp.cor.JavaFlags(4227073)]
    public override string ToString()
    {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
    }
}
} //end of namespace com.quavanex.catjwsinfra

namespace com.quavanex.catjwsinfra {
using java.util;
using com.quavanex.catjwsinfra.directory;
public partial class CATServiceManagerClient : com.quavanex.catjwsinfra.CATServiceManagerBase
{
    /// <summary>
    /// Keyed by service id; reset clears it together with the descriptor map.
    /// </summary>
    private java.util.Map _serviceIdToProxy;
    /// <summary>
    /// Caches one directory proxy per directory URI; reset does not clear it.
    /// </summary>
    private java.util.Map _serviceDirectoryUriToProxy;
    /// <summary>
    /// Keyed by service id and read by getInterface.
    /// </summary>
    private java.util.Map _serviceIdToItfDescriptor;
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public CATServiceManagerClient()
    {
        if (mon.isTracing(1))
            mon.traceText("CATServiceManagerClient()");
        this._serviceIdToProxy = new java.util.HashMap();
        this._serviceIdToItfDescriptor = new java.util.HashMap();
        this._serviceDirectoryUriToProxy = new java.util.HashMap();
    }
    /// <summary>
    /// Returns the directory proxy cached for _currentServiceDirectoryUri, creating and caching it
    /// on first use. Because findServices sets that field just before it calls this method, each
    /// environment's directory URI gets its own proxy.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public override com.quavanex.catjwsinfra.directory.IServiceDirectory getServiceDirectory()
    {
        if (mon.isTracing(1))
        {
            mon.traceText("CATServiceManagerClient.getServiceDirectory()");
            mon.traceText("Target service directory URI: " + _currentServiceDirectoryUri);
        };
        // The cached proxy is also stored in _directory, so the base-class field always holds the
        // most recently selected directory.
        com.quavanex.catjwsinfra.directory.IServiceDirectory cached = (com.quavanex.catjwsinfra.directory.IServiceDirectory) _serviceDirectoryUriToProxy.get(_currentServiceDirectoryUri);
        if (cached != null)
        {
            if (mon.isTracing(1))
                mon.traceText("Using cached service directory proxy");
            _directory = cached;
        }
        else
        {
            if (mon.isTracing(1))
                mon.traceText("Creating service directory proxy");
            try
            {
                java.lang.Class directoryClass = java.lang.Class.FromType(typeof(com.quavanex.catjwsinfra.directory.IServiceDirectory));
                // The proxy targets the directory URI plus
                // "/servicerouter?service=CATServiceDirectory" and uses whichever transport
                // getTransport picks at this moment; later changes to the property do not affect a
                // cached proxy.
                _directory = (com.quavanex.catjwsinfra.directory.IServiceDirectory) GenericRemoteProxy.createProxy(new com.quavanex.catjwsinfra.InterfaceDescriptor("CATServiceDirectory", directoryClass.getName(), null, null, null), _currentServiceDirectoryUri + "/servicerouter?service=CATServiceDirectory", getTransport());
                _serviceDirectoryUriToProxy.put(_currentServiceDirectoryUri, _directory);
            }
            catch (com.quavanex.catjwsinfra.ConfigurationException ce)
            {
                if (mon.isTracing(1))
                    mon.traceException("Failed to create service directory proxy", ce);
                // The ConfigurationException goes only to the trace; the thrown RuntimeException
                // carries just a fixed message.
                throw new java.lang.RuntimeException("Failed to create service directory proxy");
            }
        };
        return _directory;
    }
    /// <summary>
    /// When no descriptor is stored for the id, findService is called first and the map is read
    /// again afterward, so the result is whatever that call left under the id, or null.
    /// </summary>
    public override object getInterface(string serviceId)
    {
        if (!_serviceIdToItfDescriptor.containsKey(serviceId))
            findService(serviceId);
        return _serviceIdToItfDescriptor.get(serviceId);
    }
    /// <summary>
    /// Clears the per-service caches only; directory proxies stay cached by URI.
    /// </summary>
    public override void reset()
    {
        _serviceIdToProxy.clear();
        _serviceIdToItfDescriptor.clear();
    }
}
} //end of namespace com.quavanex.catjwsinfra
