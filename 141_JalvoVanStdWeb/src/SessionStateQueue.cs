using System.Collections;
using System;

namespace JalvoVan.Std.Web
{
    /// <summary>
    /// Keeps, per caller id, a FIFO list of keys of objects in ObjectStorage and caps how many of
    /// them stay stored.
    /// </summary>
    public class SessionStateQueue
    {
        protected SessionStateQueue()
        {
        }

        /// <summary>
        /// Keys whose objects are no longer in storage are dropped. A list, possibly empty, is
        /// always stored under the caller id afterwards.
        /// </summary>
        static ArrayList GetCurrentObjectSessionKeys(string uniqueCallerId)
        {
            ArrayList objectsKeys;
            objectsKeys = (ArrayList)ObjectStorage.Retrieve(uniqueCallerId);
            ArrayList validObjectsKeys = new ArrayList();

            if(objectsKeys != null)
            {
                //Refreshing the the queue (in case of happen also objects deletion from session or release by GC)
                ObjectStorage.Remove(uniqueCallerId);
                foreach(string key in objectsKeys)
                {
                    if((ObjectStorage.Retrieve(key) != null))
                        validObjectsKeys.Add(key);
                }

            }
            ObjectStorage.Store(uniqueCallerId,validObjectsKeys);

            return validObjectsKeys;
        }

        static void RemoveOldestObjectFromSession(string uniqueCallerId)
        {
            ArrayList objectsKeys;
            objectsKeys = (ArrayList)ObjectStorage.Retrieve(uniqueCallerId);

            // Keys are appended on save, so index 0 is the oldest.
            if((objectsKeys != null) && (objectsKeys.Count > 0))
            {
                //removing from session
                string key = (string)objectsKeys[0];
                ObjectStorage.Remove(key);
                //removing the object key from queue
                objectsKeys = (ArrayList)ObjectStorage.Retrieve(uniqueCallerId);
                objectsKeys.Remove(key);
            }

        }

        static void SaveKeyOfObject(string uniqueCallerId, string objectKey)
        {
            ArrayList objectsKeys;
            objectsKeys = (ArrayList)ObjectStorage.Retrieve(uniqueCallerId);

            if(objectsKeys!= null)
            {
                // A duplicate key is not re-added, so re-saving an object keeps its original queue
                // place.
                if (!objectsKeys.Contains(objectKey))
                {
                    objectsKeys = (ArrayList)ObjectStorage.Retrieve(uniqueCallerId);
                    objectsKeys.Add(objectKey);
                }
            }
            else
            {
                objectsKeys = new ArrayList();
                objectsKeys.Add(objectKey);
                ObjectStorage.Store(uniqueCallerId, objectsKeys);
            }

        }

        /// <summary>
        /// add all nesesry data to the session's queue
        /// </summary>
        /// <param name="ObjectToBeSaved">The object that we want to save in the session</param>
        /// <param name="objectKey">The object key that we want to save</param>
        public static void AddOjectToSession(string uniqueCallerId, object ObjectToBeSaved, string objectKey, int maximumQueueSize)
        {
            ArrayList currentQueue = GetCurrentObjectSessionKeys(uniqueCallerId);
            // At most one object is evicted per call, so a queue already over a lowered maximum
            // stays over. Eviction also happens when objectKey is already queued.
            if (currentQueue.Count >= maximumQueueSize)
            { RemoveOldestObjectFromSession(uniqueCallerId); }

            ObjectStorage.Store(objectKey, ObjectToBeSaved);
            SaveKeyOfObject(uniqueCallerId, objectKey);
        }
    }
}
