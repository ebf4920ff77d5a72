/*
 * Declares a collection of delta packages keyed by their old package identifier, with add, remove,
 * existence check, positional access and a validity check. GetMappedObjects gathers delta objects
 * for one main object and direction, returning an array where a single package lookup returns one
 * object.
 */
#region

using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces;

#endregion

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces {
    public interface IDataExchangePackageDeltaContainer : IPackageSerializableItem {
        void Add(IDataExchangePackageDelta deltaPackage);

        /// <summary>
        /// Remove takes the broader IPackageIdentifier, while the key indexer and IsPackageExists
        /// take IDataExchangePackageIdentifier.
        /// </summary>
        void Remove(IPackageIdentifier oldPackageIdentifier);

        new IDataExchangePackageDelta this[IDataExchangePackageIdentifier oldPackageIdentifier] {
            // should works as stat search method 
            get;
        }

        int Count {
            get;
        }

        IDataExchangePackageDelta this[int i] {
            get;
        }

        IDataExchangePackageDeltaObject[] GetMappedObjects(IObjectIdentifier mainObjectIdentifier,
            CompareDirectionEnum compareDirectionEnum);

        bool IsPackageExists(IDataExchangePackageIdentifier identifier);
        void CheckValidity();
    }
}
