using System;
using System.Collections.Generic;

namespace JalvoVan.Std.Vault.Common.Caching
{
    /// <summary>
    /// Process-wide cache whose entries expire after the span given when they were set.
    /// </summary>
    public static class ExpirableCache
    {
        private static readonly Dictionary<string, KeyValuePair<object, DateTime>> entries = new Dictionary<string, KeyValuePair<object, DateTime>>();

        /// <summary>
        /// Returns the cached value, or null when the key is absent or has expired.
        /// </summary>
        public static object Get(string key)
        {
            lock (entries)
            {
                KeyValuePair<object, DateTime> entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return null;
                }
                if (entry.Value < DateTime.UtcNow)
                {
                    entries.Remove(key);
                    return null;
                }
                return entry.Key;
            }
        }

        /// <summary>
        /// TimeSpan.MaxValue keeps the entry until the process ends.
        /// </summary>
        public static void Set(string key, object value, TimeSpan timeToLive)
        {
            DateTime now = DateTime.UtcNow;
            DateTime expiry = timeToLive >= DateTime.MaxValue - now ? DateTime.MaxValue : now + timeToLive;
            lock (entries)
            {
                entries[key] = new KeyValuePair<object, DateTime>(value, expiry);
            }
        }
    }
}
