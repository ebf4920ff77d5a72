/*
 * Declares a delta object: a package object that accepts delta attributes, exposes them by index
 * or name, and carries its compare direction, its mapped database-level object and a separate save
 * action for deleted deltas.
 */
#region

using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces;

#endregion

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces {
    public interface IDataExchangePackageDeltaObject : IBaseDataExchangePackageObject {
        void AddAttribute(IDataExchangePackageDeltaAttribute attribute);

        new IDataExchangePackageDeltaAttribute this[int idx] {
            get;
        }

        new IDataExchangePackageDeltaAttribute this[string attributeName] {
            get;
        }

        CompareDirectionEnum CompareDirection {
            get;
        }

        /// <summary>
        /// Separate from the inherited SaveObjectAction, so a deleted-delta save action can be set
        /// without overwriting the regular one.
        /// </summary>
        SaveObjectAction DeletedDeltaSaveObjectAction {
            get;
            set;
        }

        /// <summary>
        /// Attribute IsChange is candidate to IsChange. Delta Controller will check can it be realy changed or not.
        /// </summary>
        bool IsChangeActionCandidate {
            get;
            set;
        }

        IDBDataExchangeObject DBDataExchangeObject {
            get;
        }
    }
}
