using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;

namespace JalvoVan.Std.VC.Web.Data
{
    /// <summary>
    /// See the interface for more information about this class.
    /// </summary>
    internal class Cache : JalvoVan.Std.VC.Data.ICache
    {
        /// <summary>
        /// A singeleton instance of this class.
        /// </summary>
        private static JalvoVan.Std.VC.Data.ICache m_cache = null;

        /// <summary>
        /// Gets the singelton instance for this class.
        /// </summary>
        public static JalvoVan.Std.VC.Data.ICache GetInstance()
        {
            // Lazy creation without locking; concurrent first calls may each build an instance.
            if (m_cache == null)
            {
                m_cache = new Cache();
            }

            return m_cache;
        }


        /// <summary>
        /// Gets an object that is stored with this key name.
        /// </summary>
        public object GetData(string key)
        {
            // Depends on HttpContext.Current, so calls made outside a request context have no
            // context to read from.
            return HttpContext.Current.Cache[key];
        }

        /// <summary>
        /// Saves the data under a specified key name.
        /// </summary>
        public void SetData(string key, object data)
        {
            HttpContext.Current.Cache[key] = data;
        }

        /// <summary>
        /// Saves the data under a specified key name, with an expiration date.
        /// </summary>
        public void SetData(string key, object data, DateTime expirationDate)
        {
            // Uses an absolute expiry with sliding expiration TimeSpan.Zero, so the item expires
            // at expirationDate however often it is read. Low priority lets ASP.NET evict it
            // earlier under memory pressure.
            HttpContext.Current.Cache.Insert(key, data, null as CacheDependency, expirationDate, TimeSpan.Zero, CacheItemPriority.Low, null as CacheItemRemovedCallback);
        }

        /// <summary>
        /// Removes the data stored under the key name specified, and returns its values.
        /// </summary>
        public object RemoveData(string key)
        {
            // Reads before removing so the old value can be returned; a missing key yields null.
            object data = GetData(key);
            HttpContext.Current.Cache.Remove(key);

            return data;
        }
    }
}
