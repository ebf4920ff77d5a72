namespace com.quavanex.catjwsinfra
{
    using com.quavanex.catjsystem.catjsymonitor;

    // InternalServiceManager's static set-up and its checks of a server URI and of a Java service.
    public partial class InternalServiceManager
    {
        static InternalServiceManager()
        {
            mon = CATMonitorFactory.getInstance().getMonitor("CATJWSInfraImpl");
            g = java.lang.Class.FromType(typeof(InternalServiceManager));
        }

        /// <summary>The root URI of a server (HTTP.Server + HTTP.ContextPath) without its closing '/'.</summary>
        private static string getServiceDirectoryUri(string serverUri)
        {
            return serverUri.EndsWith("/") ? serverUri.Substring(0, serverUri.Length - 1) : serverUri;
        }

        /// <summary>True when the service's implementation class can be loaded in this process.</summary>
        private static bool verifyJavaImplementation(ServiceDescriptor descriptor)
        {
            if (!descriptor.getLanguage().Equals(ServiceDescriptor.Language.JAVA_LANGUAGE))
                return false;
            try
            {
                descriptor.getJavaClass();
                return true;
            }
            catch (System.Exception e)
            {
                if (mon.isTracing(1))
                    mon.traceException("Implementation of " + descriptor.getId() + " not found", e);
                return false;
            }
        }
    }
}
