// The other half of the partial class DataExchangeControllerAdapter (missing from the checkout,
// written from the calls of the given half): which handlers serve a class, and the load and save
// contracts the adapter fulfils.
using System.Collections.Generic;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerAdapters
{
    public partial class DataExchangeControllerAdapter : IDataExchangeControllerAdapterLoad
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
    }
}
