namespace com.quavanex.catjwsinfra
{
    using com.quavanex.catjwsinfra.directory;

    // The server manager's lookups of where a service runs and of remote services.
    public partial class CATServiceManagerServer
    {
        /// <summary>
        /// A service runs here when its descriptor is known and the target is its plain id or a
        /// router URL of this server.
        /// </summary>
        private bool runsInThisServer(string targetService, ServiceDescriptor descriptor)
        {
            if (descriptor == null)
                return false;
            int router = targetService.IndexOf("/servicerouter");
            if (!targetService.StartsWith("http://") || router < 0)
                return true;
            return com.quavanex.catjsystem.CATServletManager.isHostAlias(targetService.Substring(0, router));
        }

        /// <summary>The proxy and interface descriptor of a service found in the directory, or null.</summary>
        private object[] queryService(string targetService)
        {
            ServiceInfo info = getServiceDirectory().queryService(getServiceId(targetService));
            if (info == null)
                return null;
            InterfaceDescriptor itf = InterfaceDescriptor.getDescriptor(info.getInterface().getInterfaceId());
            if (itf == null)
                return null;
            object proxy = GenericRemoteProxy.createProxy(itf, info.getAccessPoint(), getTransport());
            return new object[] { proxy, itf };
        }
    }
}
