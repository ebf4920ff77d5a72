using System;
using System.Collections.Generic;
using JalvoVan.Std.Integration.Common;

namespace JalvoVan.Std.Integration.Framework.Services
{
    /// <summary>An operation the framework runs on a subject (e.g. saving a document as a standard part).</summary>
    public interface IOperation<T>
    {
        bool Execute(T subject);
    }

    /// <summary>Services by the type they are asked for; Get returns null for one never registered.</summary>
    public class ServiceProvider : IServices
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void Register<T>(T service)
        {
            services[typeof(T)] = service;
        }

        public T Get<T>()
        {
            object service;
            return services.TryGetValue(typeof(T), out service) ? (T)service : default(T);
        }
    }
}
