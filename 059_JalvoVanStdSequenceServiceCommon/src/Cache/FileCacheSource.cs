/*
 * Keeps string cache items in memory and persists them to a file under the user's application-data
 * folder. A saved file is accepted only if its hash key matches the one supplied by
 * FileCacheSourceServices. Load replaces the in-memory dictionary from the file, then discards it
 * again if the hash keys differ. Save writes the file and then hands the dictionary's hash key
 * back through the services setter. The constructor only builds the path and ensures the folder
 * exists, so nothing is read until Load is called.
 */
using System;
using System.IO;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;

namespace JalvoVan.Std.Sequence.Service.Common.Cache
{
    public class FileCacheSource : ICacheSource
    {
        #region members
        private readonly string m_cacheFilename;
        /// <summary>
        /// Not readonly because Load swaps in an empty dictionary when the stored hash key is
        /// stale.
        /// </summary>
        private ICacheDictionary m_cacheDictionary;
        private readonly FileCacheSourceServices m_fileCacheSourceServices;
        #endregion

        #region constructor
        public FileCacheSource(FileCacheSourceServices fileCacheSourceServices)
        {
            // cache file
            m_cacheDictionary = new CacheDictionary();
            m_fileCacheSourceServices = fileCacheSourceServices;                        
            
			string configPath = System.IO.Path.Combine(Environment.GetFolderPath(
				System.Environment.SpecialFolder.ApplicationData), 
				System.IO.Path.Combine("QuavaNex", "JalvoVan"));
            m_cacheFilename = System.IO.Path.Combine(configPath, m_fileCacheSourceServices.CacheFilename); 
            // Creating the folder here keeps Save's FileMode.Create from failing on a missing
            // directory.
            if (Directory.Exists(configPath) == false)
            {
                Directory.CreateDirectory(configPath);
            }
        }

        #endregion

        #region ICacheSource Members

        public string this[string itemId]
        {
            get
            {
                // Missing keys read as null rather than throwing; CacheAllocator treats null and
                // empty alike.
                if (m_cacheDictionary.CacheItems.ContainsKey(itemId))
                    return m_cacheDictionary.CacheItems[itemId];
                else
                    return null;
            }
            set
            {
                if (m_cacheDictionary.CacheItems.ContainsKey(itemId))
                    m_cacheDictionary.CacheItems[itemId] = value;
                else
                    m_cacheDictionary.CacheItems.Add(itemId, value);
            }
        }

        public void Load()
        {
            string cachedHashKey;
            string actualHashKey;

            // check the hashkey, e.g. if the file was loaded from a different tasks session or not
            // read cache from file if any and equal to the session hashkey
            if (File.Exists(m_cacheFilename))
            {
                using (FileStream fileStream = new FileStream(m_cacheFilename, FileMode.Open))
                {
                    m_cacheDictionary.SetFrom(fileStream);
                }
                cachedHashKey = m_cacheDictionary.GetHashKey();
                actualHashKey = m_fileCacheSourceServices.GetHashKey();

                // With no file, or after a mismatch, the cache starts empty.
                if (cachedHashKey != actualHashKey)
                {
                    // Hashkey mismatch - discard the cached values
                    m_cacheDictionary = new CacheDictionary();
                }
            }
        }

        public void Save()
        {
            // save hashkey and cache to file
            using (FileStream fileStream = new FileStream(m_cacheFilename, FileMode.Create))
            {
                m_cacheDictionary.SerializeTo(fileStream);
            }
            // The key is read after serializing, so the stored key reflects the dictionary that
            // was just written.
            string hashKey = m_cacheDictionary.GetHashKey();
            m_fileCacheSourceServices.SetHashKey(hashKey);
        }

        #endregion
    }
}
