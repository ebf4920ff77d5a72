/*
 * Keeps short-lived state in the ASP.NET cache behind IStateStorageProvider. The shared Instance
 * looks the cache up on each call, so it works both inside and outside a request.
 */
using System;
using System.Web;
using System.Web.Caching;

namespace JalvoVan.Std.VC.Common.StateStorage
{
    internal interface IStateStorageProvider
    {
        object Get(string key);
        void Set(string key, object value, TimeSpan slidingExpiration);
        void Remove(string key);
    }

    /// <summary>Short-term state kept in the ASP.NET cache (the process-wide runtime cache outside a request).</summary>
    internal class CacheStateProvider : IStateStorageProvider
    {
        internal static readonly CacheStateProvider Instance = new CacheStateProvider();

        private static Cache Cache
        {
            get { return HttpContext.Current != null ? HttpContext.Current.Cache : HttpRuntime.Cache; }
        }

        /// <summary>
        /// Returns null for a key that is missing or has expired.
        /// </summary>
        public object Get(string key) { return Cache[key]; }

        public void Set(string key, object value, TimeSpan slidingExpiration)
        {
            // There is no absolute expiry. With a sliding interval of 20 minutes, the entry lives
            // as long as it is read at least every 20 minutes. Insert replaces any entry under the
            // same key.
            Cache.Insert(key, value, null, Cache.NoAbsoluteExpiration, slidingExpiration);
        }

        public void Remove(string key) { Cache.Remove(key); }
    }
}
