using System.Collections.Generic;
using System.Runtime.Serialization;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces;

namespace Enterprise.Tests.Part072
{
    /// <summary>The caller's part: a delta package (no part builds one) holding objects with their attributes.</summary>
    internal class DeltaPackage : List<IDataExchangePackageDeltaObject>, IDataExchangePackageDelta
    {
        public void Add(string partNumber, SaveObjectAction deletedAction)
        {
            PublicDataExchangeFactory factory = PublicDataExchangeFactoryManager.PublicDataExchangeFactory;
            IObjectIdentifier id = ExchangeData.PartId(partNumber);
            Add(new DeltaObject { ObjectIdentifier = id, DeletedDeltaSaveObjectAction = deletedAction,
                Attribute = factory.NewBaseAttribute(factory.NewAttributeIdentifier(id.ClassIdentifier, "PART_NUMBER", null), partNumber, 0) });
        }

        public IDataExchangePackageIdentifier NewPackageIdentifier { get { return null; } }
        public IDataExchangePackageIdentifier OldPackageIdentifier { get { return null; } }
        public IDataExchangePackageIdentifier Identifier { get { return null; } }
        public IDBDataExchangePackage DBPackage { get; set; }
        public IClassIdentifier GetClassIdentifier(IClassIdentifier classIdentifier) { return classIdentifier; }
        public IAttributeIdentifier GetAttributeIdentifier(IAttributeIdentifier attributeIdentifier, bool isAlreadyRetrieved) { return attributeIdentifier; }
        public IDataExchangePackageDeltaObject GetMappedDeltaObject(IObjectIdentifier mainObjectIdentifier, CompareDirectionEnum compareDirection) { return null; }
        public void UpdateDeltaObject(IDataExchangeControllerObject mainPackageObject, IResolvedUpdateAttributesList attributes, CompareDirectionEnum compareDirection) { }
        public void GetItemData(SerializationInfo info, IPackageSerializationContext context) { }

        private class DeltaObject : IDataExchangePackageDeltaObject
        {
            public IBaseAttribute Attribute;
            public IObjectIdentifier ObjectIdentifier { get; set; }
            public SaveObjectAction DeletedDeltaSaveObjectAction { get; set; }
            public SaveObjectAction SaveObjectAction { get; set; }
            public bool IsChangeActionCandidate { get; set; }
            public int AttributesCount { get { return 1; } }
            public IBaseAttribute BaseAttributeByIndex(int index) { return Attribute; }
            public IBaseAttribute BaseAttributeByName(string name) { return Attribute; }
            public IBaseDataExchangePackage DataExchangePackage { get { return null; } }
            public CompareDirectionEnum CompareDirection { get { return CompareDirectionEnum.OldToNew; } }
            public IDBDataExchangeObject DBDataExchangeObject { get { return null; } }
            public bool IsExtendedObjectIdentifier { get { return false; } }
            public IDataExchangePackageDeltaAttribute this[int idx] { get { return null; } }
            public IDataExchangePackageDeltaAttribute this[string attributeName] { get { return null; } }
            public void AddAttribute(IDataExchangePackageDeltaAttribute attribute) { }
            public IObjectIdentifier GetObjectIdentifierByGroupId(int groupId) { return ObjectIdentifier; }
            public IBaseAttributesList GetGroupContentByGroupId(int groupId) { return null; }
            public void GetItemData(SerializationInfo info, IPackageSerializationContext context) { }
        }
    }
}
