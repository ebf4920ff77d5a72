namespace com.quavanex.catjwsinfra
{
    using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
    using CATMonitorFactory = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory;

    /// <summary>
    /// Gives access to the web services by id. Inside the JSystem server (a request's session is
    /// current) it is the server manager, which runs the local Java services; elsewhere the client
    /// manager, which reaches them through the service directory. Both call through the SOAP
    /// client transport of 008.
    /// </summary>
    public abstract class CATServiceManager
    {
        public static CATIMonitor mon = CATMonitorFactory.getInstance().getMonitor("CATJWSInfraImpl");
        private static CATServiceManager _instance;
        private const string SOAP_CLIENT_TRANSPORT = "com.quavanex.catjwsinfra.transport.soap.IWsClientTransportDsSoapImpl";

        public static CATServiceManager getInstance()
        {
            lock (typeof(CATServiceManager))
            {
                if (_instance == null)
                {
                    CATServiceManagerBase manager = com.quavanex.catjsystem.CATSession.getCurrentSession() != null ? new CATServiceManagerServer() : new CATServiceManagerClient();
                    manager._dsTransport = (IWsClientTransport) java.lang.Class.forName(SOAP_CLIENT_TRANSPORT).newInstance();
                    manager._caaTransport = manager._dsTransport;
                    _instance = manager;
                }
                return _instance;
            }
        }

        public abstract object findService(string serviceId);
        public abstract object findService(string serviceId, bool check);
        public abstract object getInterface(string serviceId);
        public abstract java.util.Vector findServices(java.util.Hashtable categories);
        public abstract com.quavanex.catjwsinfra.directory.IServiceDirectory getServiceDirectory();
        public abstract void setServiceDirectory(com.quavanex.catjwsinfra.directory.IServiceDirectory directory);
        public abstract IWsClientTransport getTransport();
        public abstract string getServiceId(string targetService);

        public virtual void reset()
        {
        }

        public new virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
    }

    /// <summary>An error raised by a web service or by the infrastructure while calling it.</summary>
    [System.Serializable]
    public class CATServiceException : java.lang.Exception
    {
        public CATServiceException() { }
        public CATServiceException(string message) : base(message) { }
        public CATServiceException(string message, System.Exception cause) : base(message, cause) { }
        // Thrown through the dynamic proxies, whose remoting runtime serializes it (message only).
        protected CATServiceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info.GetString("Message")) { }
    }

    /// <summary>The environment of the process when no session is current.</summary>
    public class CATServiceUtilities
    {
        private static CATServiceUtilities _instance = new CATServiceUtilities();

        public static CATServiceUtilities getInstance()
        {
            return _instance;
        }

        public virtual com.quavanex.catjsystem.catjsyenv.CATEnvironment getCurrentEnvironment()
        {
            com.quavanex.catjsystem.CATSession session = com.quavanex.catjsystem.CATSession.getCurrentSession();
            return session != null ? session.getEnv() : com.quavanex.catjsystem.catjsyenv.CATEnvironment.getEnvironment("Default");
        }
    }

    /// <summary>Names of the WSDL and XML Schema namespaces the model's types live in.</summary>
    public sealed class WSDLConstants
    {
        public const string SOAP_NAMESPACE = "http://schemas.xmlsoap.org/soap/encoding/";
        public const string WSDL_NAMESPACE = "http://schemas.xmlsoap.org/wsdl/";
    }

    public sealed class CATJWSPropertiesConstants
    {
        public const string XSD_NAMESPACE = "http://www.w3.org/2001/XMLSchema";
    }

    /// <summary>The identity of a client session kept by the service session table.</summary>
    public class SessionToken
    {
        private string _sessionId;

        public SessionToken() : this(System.Guid.NewGuid().ToString("N")) { }
        public SessionToken(string sessionId) { _sessionId = sessionId; }

        public virtual string getSessionId()
        {
            return _sessionId;
        }

        public override string ToString()
        {
            return _sessionId;
        }
    }

    /// <summary>Helpers on service and interface ids (urn:com:quavanex:fw:module:Name).</summary>
    public sealed class Utils
    {
        private static com.quavanex.catjsystem.CATTrace _trace = com.quavanex.catjsystem.CATTrace.getTrace("CATJWSInfraImpl");

        public static com.quavanex.catjsystem.CATTrace getTrace()
        {
            return _trace;
        }

        public static string getLocalPartFromId(string id)
        {
            return id.Substring(id.LastIndexOf(':') + 1);
        }

        public static string getBindingLocalName(string interfaceLocalName)
        {
            return interfaceLocalName + "Binding";
        }

        public static string getPortLocalName(string serviceLocalName)
        {
            return serviceLocalName + "Port";
        }
    }

    public sealed class Utilities
    {
        public static java.io.File getParentFile(java.io.File file)
        {
            return new java.io.File(file.getAbsolutePath()).getParentFile();
        }
    }
}
