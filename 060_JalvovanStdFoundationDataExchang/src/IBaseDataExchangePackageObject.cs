#region

using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces;

#endregion

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces {
    /// <summary>
    /// Contract for one object inside an exchange package; it is searchable, serializable into a
    /// package and designable, and reaches its owning package through DataExchangePackage.
    /// </summary>
    public interface IBaseDataExchangePackageObject : ISearchDataProvider, IPackageSerializableItem, IDesignableItem {
        IBaseDataExchangePackage DataExchangePackage {
            get;
        }

        IObjectIdentifier ObjectIdentifier {
            get;
        }

        int AttributesCount {
            get;
        }

        /// <summary>
        /// Settable so the save process can record which action applies to this object.
        /// </summary>
        SaveObjectAction SaveObjectAction {
            get;
            set;
        }

        /// <summary>
        /// Retrieve object identifier by action group id. if not found (can happen only for brunch) return null
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        IObjectIdentifier GetObjectIdentifierByGroupId(int groupId);

        /// <summary>
        /// Returns the attributes belonging to one action group, keyed by the same group id as
        /// GetObjectIdentifierByGroupId.
        /// </summary>
        IBaseAttributesList GetGroupContentByGroupId(int groupId);

        /// <summary>
        /// Index runs over the object's attributes, so the valid range follows AttributesCount.
        /// </summary>
        IBaseAttribute BaseAttributeByIndex(int index);

        IBaseAttribute BaseAttributeByName(string name);

        ///<summary>
        /// return true if is extended object. look at DataExchangeControllerManager.DataExchangeControllerTypeEnum
        ///</summary>
        bool IsExtendedObjectIdentifier {
            get;
        }
    }
}
