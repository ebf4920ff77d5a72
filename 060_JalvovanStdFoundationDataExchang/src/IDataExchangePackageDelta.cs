/*
 * Declares a delta package contract: a package that knows both its new and old package
 * identifiers, holds delta objects reachable by position or by main object identifier and compare
 * direction, and can be updated from a main package object using resolved attributes.
 */
#region

using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces;

#endregion

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces {
    public interface IDataExchangePackageDelta :
        IBaseDataExchangePackage, ISearchDataProvidersContainer, IPackageSerializableItem, IPackageSerializableCallBackItem {
        IDataExchangePackageIdentifier NewPackageIdentifier {
            get;
        }

        IDataExchangePackageIdentifier OldPackageIdentifier {
            get;
        }

        IDataExchangePackageDeltaObject GetMappedDeltaObject(IObjectIdentifier mainObjectIdentifier,
            CompareDirectionEnum compareDirection);

        void UpdateDeltaObject(IDataExchangeControllerObject mainPackageObject,
            IResolvedUpdateAttributesList attributes, CompareDirectionEnum compareDirection);

        /// <summary>
        /// Redeclared with new, so indexing through this interface yields the delta object type
        /// instead of the base declaration's type.
        /// </summary>
        new IDataExchangePackageDeltaObject this[int i] {
            get;
        }

        IDBDataExchangePackage DBPackage {
            get;
            set;
        }

        /// <summary>
        /// Redeclared with new; it hides the base Count when accessed through this interface.
        /// </summary>
        new int Count {
            get;
        }
    }
}
