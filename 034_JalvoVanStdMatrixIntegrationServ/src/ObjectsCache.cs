using System;
using System.Web;
using System.Web.Caching;
using JalvoVan.Std.MatrixIntegration.ServiceAdapter.MatrixTypes;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
    /// <summary>
    /// Wraps the ASP.NET application cache, so every method needs a live HttpContext.Current. All
    /// entries are NotRemovable and expire only at the absolute time given, with no sliding
    /// renewal.
    /// </summary>
    internal class ObjectsCache
    {               
        public static void AddObject(string user, mxffffBasics mxObject, DateTime ExpirationTime)
        {
            // Key is "user,oid", so two users reading the same object keep separate copies.
            string key = string.Format("{0},{1}", user, mxObject.oid);

            // Mono's cache loses track of a NotRemovable item that Insert replaces: the old one goes first.
            HttpContext.Current.Cache.Remove(key);
            HttpContext.Current.Cache.Insert(key, mxObject,
                null, ExpirationTime, Cache.NoSlidingExpiration,
                CacheItemPriority.NotRemovable, null);
        }

        public static mxffffBasics RetrieveObject(string user, string oid)
        {
            //retrieving from cach
            string key = string.Format("{0},{1}", user, oid);
            // Reads the cache twice, so an entry that expires between the check and the read
            // returns null from the cast.
            if (HttpContext.Current.Cache[key] == null)
            {
                return null; // cache expired
            }
            else
            {
                return (mxffffBasics)HttpContext.Current.Cache[key];
            }
        }

        /// <summary>
        /// The ",file" suffix keeps the file-name entry apart from the object entry stored under
        /// the same user and oid.
        /// </summary>
        public static void AddFileName(string user, string oid, string fileName, DateTime ExpirationTime)
        {
            string key = string.Format("{0},{1},file", user, oid );

            // Mono's cache loses track of a NotRemovable item that Insert replaces: the old one goes first.
            HttpContext.Current.Cache.Remove(key);
            HttpContext.Current.Cache.Insert(key, fileName,
                null, ExpirationTime, Cache.NoSlidingExpiration,
                CacheItemPriority.NotRemovable, null);
        }

        public static string RetrieveFileName(string user, string oid)
        {
            //retrieving from cach
            string key = string.Format("{0},{1},file", user, oid);
            if (HttpContext.Current.Cache[key] == null)
            {
                return null; // cache expired
            }
            else
            {
                return (string)HttpContext.Current.Cache[key];
            }
        }

        /// <summary>
        /// A single fixed key holds this entry for the whole application, and the callback runs
        /// when it is removed, which includes expiry.
        /// </summary>
        public static void AddDeleteTemporaryFilesCounter(
            string temporaryFilesPath,
            DateTime ExpirationTime, 
            CacheItemRemovedCallback callBack)
        {
            HttpContext.Current.Cache.Insert("DeleteFilesKey", temporaryFilesPath, null, 
                ExpirationTime, 
                Cache.NoSlidingExpiration, CacheItemPriority.NotRemovable, callBack);
        }

        // Check if cache is set.
        public static bool isDeleteTemporaryFilesCounterSet()
        {
            if( HttpContext.Current.Cache["DeleteFilesKey"] == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The bare user name is the key, so each user holds at most one query result and a new
        /// query replaces the previous list.
        /// </summary>
        public static void AddQueryObjectIdList(string user, string[] oids, DateTime ExpirationTime)
        {
            // Mono's cache loses track of a NotRemovable item that Insert replaces: the old one goes first.
            HttpContext.Current.Cache.Remove(user);
            HttpContext.Current.Cache.Insert(user, oids, 
                null, ExpirationTime, Cache.NoSlidingExpiration,
                CacheItemPriority.NotRemovable, null);
        }

        public static string[] RetrieveQueryObjectIdList(string user)
        {
            if (HttpContext.Current.Cache[user] == null)
            {
                return null; // cache expired
            }
            else
            {
                return (string[])HttpContext.Current.Cache[user];
            }
        }

        /// <summary>
        /// Attribute entries are keyed by oid and attribute name with no user, so all users share
        /// them.
        /// </summary>
        public static void AddAttribute(string oid, string AttributeName, string AttributeValue, DateTime ExpirationTime)
        {
            string key = string.Format("{0},{1}", oid, AttributeName);

            // Mono's cache loses track of a NotRemovable item that Insert replaces: the old one goes first.
            HttpContext.Current.Cache.Remove(key);
            HttpContext.Current.Cache.Insert(key, AttributeValue,
                null, ExpirationTime, Cache.NoSlidingExpiration,
                CacheItemPriority.NotRemovable, null);
        }

        public static string RetrieveAttribute(string oid, string AttributeName)
        {
            //retrieving from cach
            string key = string.Format("{0},{1}", oid, AttributeName);
            if (HttpContext.Current.Cache[key] == null)
            {
                return null; // cache expired
            }
            else
            {
                return (string)HttpContext.Current.Cache[key];
            }
        }
    }
}
