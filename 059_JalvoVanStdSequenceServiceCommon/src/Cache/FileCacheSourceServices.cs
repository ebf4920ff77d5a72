/*
 * Bundles the cache file name with a getter and a setter for the cache hash key. FileCacheSource
 * calls the getter when it loads an existing file and the setter after each save.
 */
using System;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.Sequence.Service.Common;

namespace JalvoVan.Std.Sequence.Service.Common.Cache
{
    public class FileCacheSourceServices
    {
        #region public classes
        public delegate string HashKeyGet();
        public delegate void HashKeySet(String key);
        #endregion

        #region members
        private HashKeyGet m_getHashKey;
        private HashKeySet m_setHashKey;
        private string m_cacheFilename;
        #endregion

        #region properties
        public HashKeyGet GetHashKey
        {
            get
            {
                return m_getHashKey;
            }            
        }
        public HashKeySet SetHashKey
        {
            get
            {
                return m_setHashKey;
            }
        }
        /// <summary>
        /// File name only; FileCacheSource joins it to its own folder path.
        /// </summary>
        public string CacheFilename
        {
            get
            {
                return m_cacheFilename;
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Neither delegate is checked here; invoking a null one from FileCacheSource throws
        /// NullReferenceException.
        /// </summary>
        public FileCacheSourceServices(string cacheFilename,HashKeyGet getter, HashKeySet setter)
        {
            m_cacheFilename = cacheFilename;
            m_getHashKey = getter;
            m_setHashKey = setter;
        }
        #endregion
    }
}
