// Public data-exchange library (missing from the checkout, written from its callers in 025, 030,
// 060, 072 and 102): identifiers of classes, attributes, objects and packages, and attribute lists.
using System;
using System.Collections;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;

namespace Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums
{
    /// <summary>What saving does with an object; the values index the adapter's rank table.</summary>
    public enum SaveObjectAction { NoSave = 0, Modified = 1, Reference = 2, Created = 3, LeaveAsIs = 4, Destroy = 5 }

    public enum CompareDirectionEnum { OldToNew = 0, NewToOld = 1 }
}

namespace Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces
{
    public interface IPackageSerializationContext { }

    public interface IPackageSerializableItem
    {
        void GetItemData(System.Runtime.Serialization.SerializationInfo info, IPackageSerializationContext context);
    }

    public interface IPackageSerializableCallBackItem { }
}

namespace Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces
{
    /// <summary>Marks the value of an empty identifier.</summary>
    public interface IEmptyObject { }

    /// <summary>A class of the exchanged data; Value is its name. ToString gives the key of the class.</summary>
    public interface IClassIdentifier
    {
        object Value { get; }
        bool IsEqual(IClassIdentifier classIdentifier);
    }

    public interface IEmptyClassIdentifier : IClassIdentifier { }

    /// <summary>An attribute of a class; a reference attribute names the attribute it refers to.</summary>
    public interface IAttributeIdentifier
    {
        IClassIdentifier ClassIdentifier { get; }
        string AttributeName { get; }
        IAttributeIdentifier ReferencedIdentifier { get; }
        bool IsReference { get; }
    }

    public interface IEmptyAttributeIdentifier : IAttributeIdentifier { }

    /// <summary>An object: its class and the values of its primary attributes.</summary>
    public interface IObjectIdentifier
    {
        IClassIdentifier ClassIdentifier { get; }
        string[] PrimaryAttributeNames { get; }
        object[] PrimaryValues { get; }
        string PrimarySetString { get; }
    }

    public interface IPackageIdentifier
    {
        string Name { get; }
    }

    public interface IDataExchangePackageIdentifier : IPackageIdentifier { }

    public interface IClassIdentifierDictionary
    {
        bool TryGetValue(string key, out IClassIdentifier value);
        IClassIdentifier this[string key] { get; set; }
    }

    public interface IAttributeIdentifierDictionary
    {
        bool TryGetValue(string key, out IAttributeIdentifier value);
        IAttributeIdentifier this[string key] { get; set; }
    }

    public interface IBaseDataExchangePackage
    {
        IDataExchangePackageIdentifier Identifier { get; }
        IClassIdentifier GetClassIdentifier(IClassIdentifier classIdentifier);
        IAttributeIdentifier GetAttributeIdentifier(IAttributeIdentifier attributeIdentifier, bool isAlreadyRetrieved);
    }

    /// <summary>Value of an attribute that takes the value of another attribute of the object.</summary>
    public interface ITemplateObject
    {
        IAttributeIdentifier Identifier { get; }
    }

    public interface IBaseAttribute
    {
        IAttributeIdentifier Identifier { get; }
        object Value { get; }
        int GroupId { get; }
    }

    public interface IBaseChangeableAttribute : IBaseAttribute
    {
        /// <summary>Moves the attribute's group into the range of the handler at that index.</summary>
        void AdjustGroupId(int handlerIndex);
        void SetValue(object value);
    }

    public interface IBaseAttributesList : IEnumerable
    {
        int Count { get; }
        IBaseAttribute this[int index] { get; }
        bool AllowDuplicates { get; set; }
        void Add(IBaseAttribute attribute);
    }

    public interface IAdjustAttribute : IBaseAttribute
    {
        object AdjustValue { get; set; }
        object DbValue { get; set; }
        SaveObjectAction ReferecedObjectAction { get; set; }
    }

    public interface IPartialAdjustAttribute : IAdjustAttribute { }

    /// <summary>The attributes of one object handed to the save handlers, with the object's state.</summary>
    public interface IAdjustAttributesList : IEnumerable
    {
        int Count { get; }
        IAdjustAttribute this[int index] { get; }
        IAdjustAttribute this[string attributeName] { get; }
        IClassIdentifier ClassIdentifier { get; }
        bool IsAttributeExists(string attributeName);
        void Add(IAdjustAttribute attribute);
        bool IsObjectExists { get; set; }
        bool IsDbPackageObjectExists { get; set; }
        SaveObjectAction SaveObjectAction { get; set; }
        SaveObjectAction DBSaveObjectAction { get; set; }
        SaveObjectAction ParentPackageObjectAction { get; set; }
    }

    public interface IAdjustedAttribute
    {
        IAttributeIdentifier Identifier { get; }
        object Value { get; }
        int GroupId { get; }
        bool HighPriority { get; }
        bool CantResolveNow { get; set; }
    }

    public interface IPartialAdjustedAttribute : IAdjustedAttribute { }

    /// <summary>A save handler's answer: the adjusted values and the action it asks for.</summary>
    public interface IAdjustedAttributesList : IEnumerable
    {
        int Count { get; }
        void Add(IAdjustedAttribute attribute);
        SaveObjectAction SaveObjectAction { get; set; }
        bool HighPriority { get; set; }
    }

    public interface ITypeConvertor
    {
        Type GetDEControllerAttributeType(IAttributeIdentifier attributeIdentifier);
        Type GetRealAttributeType(IAttributeIdentifier attributeIdentifier);
        object RealValueToDEControllerValue(IAttributeIdentifier attributeIdentifier, object value);
        object DEControllerValueToRealValue(IAttributeIdentifier attributeIdentifier, object value);
    }
}
