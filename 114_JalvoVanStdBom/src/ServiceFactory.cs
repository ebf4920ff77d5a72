/*
 * Keeps a registry from service type to service in a static Hashtable, so all ServiceFactory
 * instances share it.
 */
using JalvoVan.Std.Bom.Interfaces;
using System.Collections;
using System;

namespace JalvoVan.Std.Bom
{
    public class ServiceFactory : IServiceFactory
    {
        static Hashtable services = new Hashtable();

        #region IServiceFactory Members

        public void RegisterService(Type serviceType, IBomService Service)
        {
            // The first registration for a type wins; later ones for that type are silently
            // ignored.
            if (!services.ContainsKey(serviceType))
            {
                services.Add(serviceType, Service);
            }
        }
        public IBomService GetService(Type serviceType)
        {
            // A type that was never registered returns null.
            return (IBomService)services[serviceType];
        }
        #endregion
    }
}
