namespace com.quavanex.catjwsinfra.directory.impl
{
    using CATServiceException = com.quavanex.catjwsinfra.CATServiceException;

    /// <summary>
    /// The service directory of this process, kept in memory. It is filled by the server's own
    /// publication (between unlock and lock); while locked it refuses changes from outside.
    /// </summary>
    public class LocalServiceDirectory : IServiceDirectory
    {
        private java.util.Map _services = new java.util.HashMap();
        private bool _locked;

        public virtual void @lock() { _locked = true; }
        public virtual void unlock() { _locked = false; }

        public virtual ServiceInfo queryService(string serviceId)
        {
            lock (_services) return (ServiceInfo) _services.get(serviceId);
        }

        /// <summary>The services holding every given category (name and value); null if none.</summary>
        public virtual ServiceInfo[] queryServices(CategorizationInfo[] categorizations)
        {
            java.util.List found = new java.util.ArrayList();
            lock (_services)
            {
                java.util.Iterator i = _services.values().iterator();
                while (i.hasNext())
                {
                    ServiceInfo info = (ServiceInfo) i.next();
                    if (matches(info, categorizations))
                        found.add(info);
                }
            }
            return found.size() == 0 ? null : (ServiceInfo[]) found.toArray(new ServiceInfo[found.size()]);
        }

        private static bool matches(ServiceInfo info, CategorizationInfo[] wanted)
        {
            if (wanted == null)
                return true;
            foreach (CategorizationInfo w in wanted)
            {
                bool hit = false;
                if (info.getCategorization() != null)
                    foreach (CategorizationInfo c in info.getCategorization())
                        if (c != null && c.getName() == w.getName() && c.getValue() == w.getValue())
                            hit = true;
                if (!hit)
                    return false;
            }
            return true;
        }

        public virtual void addServices(ServiceInfo[] services)
        {
            check();
            lock (_services)
                foreach (ServiceInfo s in services)
                    _services.put(s.getServiceId(), s);
        }

        public virtual void removeServices(string[] serviceIds)
        {
            check();
            lock (_services)
                foreach (string id in serviceIds)
                    _services.remove(id);
        }

        private void check()
        {
            if (_locked)
                throw new CATServiceException("The local service directory is locked");
        }
    }

    /// <summary>The directory this server hosts for other servers: the same store, never locked.</summary>
    public class ServiceDirectory : LocalServiceDirectory
    {
        public override void @lock() { }
    }
}
