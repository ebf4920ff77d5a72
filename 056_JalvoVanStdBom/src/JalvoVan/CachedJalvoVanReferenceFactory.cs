/*
 * Supplies the objects a reference attribute can point to, caching them per referenced class id.
 * GetReferenceList fetches a class's whole reference list from the object store, while
 * GetReferenceDisplayValue fetches single objects on demand into the same cache entry. The
 * IsFullyLoaded flag tells the two kinds of entry apart, so a list filled only by single lookups
 * is reloaded in full the next time the whole list is asked for. Both paths resolve the projection
 * through GetProjectionID.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    /// <summary>
    /// Reference objects of one class keyed by ID; IsFullyLoaded is set only after the whole list
    /// has been read from the store.
    /// </summary>
    internal class ReferencesList : Dictionary<int, ReferenceObject>
    {
        private bool isFullyLoaded;
        public bool IsFullyLoaded
        {
            get { return isFullyLoaded; }
            set { isFullyLoaded = value; }
        }
    }
    public class CachedJalvoVanReferenceFactory : IReferenceFactory
    {
        private readonly ISmObjectStore objectStore;
        Cache<int, ReferencesList> _cache = new Cache<int, ReferencesList>();
        public CachedJalvoVanReferenceFactory(ISmObjectStore objectStore)
        {
            this.objectStore = objectStore;
        }
        public IList GetReferenceList(IAttributeDefinition attributeDefinition)
        {
            JalvoVanAttributeDefinition smAttributeDefinition = (JalvoVanAttributeDefinition)attributeDefinition;
            ISmClassAttribute stdAttribute = smAttributeDefinition.SmAttribute;
            int refClassID = stdAttribute.ReferencedClassId;
            ReferencesList referenceList = _cache.GetItem(refClassID);
            // A missing entry, or one holding only objects added one at a time, triggers a full
            // reload.
            if (referenceList == null || !referenceList.IsFullyLoaded)
            {
                short referencedProjectionId = GetProjectionID(stdAttribute);
                ISmClassReferenceObjects classReferenceObjectList = objectStore.GetSmClassReferenceList((short)refClassID, referencedProjectionId);
                referenceList = new ReferencesList();
                for (int i = 0; i < classReferenceObjectList.Count; i++)
                {
                    ISmClassReferenceObject classReferenceObject = classReferenceObjectList[i];
                    ReferenceObject referenceObject = new ReferenceObject(classReferenceObject);
                    // Dictionary.Add throws if the store returns two objects with the same ID.
                    referenceList.Add(referenceObject.ID, referenceObject);
                }
                referenceList.IsFullyLoaded = true;
                // An existing entry is replaced only when its count differs from the new list;
                // either way the caller gets the freshly built list.
                if (_cache.GetItem(refClassID) != null)
                {
                    if (referenceList.Count != _cache.GetItem(refClassID).Count)
                    {
                        _cache.Update(refClassID, referenceList);
                    }
                }
                else
                {
                    _cache.Add(refClassID, referenceList);
                }
            }

            Dictionary<int, ReferenceObject>.ValueCollection values = referenceList.Values;
            // Returns a new list, so callers can change it without touching the cached dictionary.
            return new List<ReferenceObject>(values);
        }

        public object GetReferenceDisplayValue(IAttributeDefinition definiton, object key)
        {
            int refClassID = ((JalvoVanAttributeDefinition)definiton).SmAttribute.ReferencedClassId;
            ReferencesList referenceList = _cache.GetItem(refClassID);
            if (referenceList == null)
            {
                referenceList = new ReferencesList();
                _cache.Add(refClassID, referenceList);
            }
            // On a miss a single object is fetched and added, so later calls for the same key hit
            // the cache; the key must unbox to int.
            if (!referenceList.ContainsKey((int)key))
            {
                AddReferenceObject(referenceList, ((JalvoVanAttributeDefinition)definiton).SmAttribute, key);
            }
            return referenceList[(int)key].Text;
        }

        private void AddReferenceObject(ReferencesList referenceList, ISmClassAttribute attribute, object key)
        {
            int refClassId = attribute.ReferencedClassId;
            short referencedProjectionId = GetProjectionID(attribute);
            ISmClassReferenceObject referenceObject = objectStore.GetSmClassReferenceObject((short)refClassId, (int)key, referencedProjectionId);
            ReferenceObject winObject = new ReferenceObject(referenceObject);
            referenceList.Add((int)key, winObject);
        }

        private static short GetProjectionID(ISmClassAttribute attribute)
        {
            // Used when the attribute has no referenced projection.
            short referencedProjectionId = -32767;
            if (attribute.ReferencedProjection != null)
            {
                referencedProjectionId = (short)attribute.ReferencedProjection.Id;
            }
            return referencedProjectionId;
        }
    }
}
