// The other half of the partial class DataExchangeControllerAdapter (missing from the checkout,
// written from the calls of the given half): which handlers serve a class, and the load and save
// contracts the adapter fulfils (SaveDeletedDeltaObects of the save contract).
using System;
using System.Collections.Generic;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerAdapters
{
    public partial class DataExchangeControllerAdapter : IDataExchangeControllerAdapterLoad, IDataExchangeControllerAdapterSave
    {
        /// <summary>
        /// The handlers (in handler order) that treat the class, found once per class and kept in the
        /// mapping; a class that no handler treats is noted in nonTreatedClasses.
        /// </summary>
        private List<T> GetHandlersForClass<T>(IClassIdentifier classIdentifier, List<T> handlers, Dictionary<string, List<T>> mapping) where T : IRelationHandler
        {
            string key = classIdentifier.ToString();
            List<T> result;
            lock (mapping)
            {
                if (!mapping.TryGetValue(key, out result))
                {
                    result = handlers.FindAll(h => h.IsClassTreated(classIdentifier));
                    mapping[key] = result;
                    if (result.Count == 0)
                    {
                        lock (nonTreatedClasses)
                        {
                            if (!nonTreatedClasses.Contains(key))
                                nonTreatedClasses.Add(key);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes, through the save handlers of its class, each object the delta package marks for
        /// deletion (DeletedDeltaSaveObjectAction Destroy); SaveObjectTree leaves Destroy to this.
        /// </summary>
        public void SaveDeletedDeltaObects(IDataExchangePackageDelta deltaPackage)
        {
            for (int i = 0; i < deltaPackage.Count; i++)
            {
                IDataExchangePackageDeltaObject deltaObject = deltaPackage[i];
                if (deltaObject.DeletedDeltaSaveObjectAction != SaveObjectAction.Destroy)
                    continue;
                IBaseAttributesList attributes = PublicDataExchangeFactory.NewBaseAttributesList();
                for (int j = 0; j < deltaObject.AttributesCount; j++)
                    attributes.Add(deltaObject.BaseAttributeByIndex(j));
                foreach (ISaveRelationHandler handler in GetHandlersForClass<ISaveRelationHandler>(deltaObject.ObjectIdentifier.ClassIdentifier, saveHandlers, saveClassHandlersMapping))
                {
                    if (!handler.SaveObjectAttributes(attributes, SaveObjectAction.Destroy))
                        throw new Exception("Object " + deltaObject.ObjectIdentifier.PrimarySetString + " has not been deleted");
                }
            }
        }
    }
}
