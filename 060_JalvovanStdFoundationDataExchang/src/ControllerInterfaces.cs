// Data-exchange controller interfaces that no part holds (written from their callers in 030, 060
// and 072): the controller (package) and its objects, attributes and values, the relation handlers
// the adapter runs, the database package, and the markers 060's interfaces derive from.
using System.Collections;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces
{
    /// <summary>
    /// These interfaces declare no members, so callers can only pass them around or test for them.
    /// </summary>
    public interface ISearchDataProvider { }
    public interface ISearchDataProvidersContainer { }
    public interface IDesignableItem { }
    public interface IDataExchangePackageDeltaAttribute : IBaseAttribute { }
    public interface IResolvedUpdateAttributesList : IBaseAttributesList { }

    /// <summary>Base of the adapters' contracts (load, save, delta).</summary>
    public interface IDataExchangeControllerAdapter { }

    /// <summary>The package as the database holds it.</summary>
    public interface IDBDataExchangePackage
    {
        /// <summary>
        /// Stores one object's attribute list in the package it identifies, under the given save
        /// action.
        /// </summary>
        void SetObjectAttributes(IObjectIdentifier objectIdentifier, IDataExchangePackageIdentifier packageIdentifier,
            IBaseAttributesList attributes, SaveObjectAction saveObjectAction);
    }

    public interface IDBDataExchangeObject
    {
        SaveObjectAction SaveObjectAction { get; }
        int AttributesCount { get; }
        /// <summary>
        /// Attributes are read by position: for each index, a name and a value.
        /// </summary>
        string GetAttributeNameByIndex(int index);
        object GetValueByIndex(int index);
    }

    /// <summary>A package being exchanged, with its objects by primary set.</summary>
    public interface IDataExchangeController : IBaseDataExchangePackage
    {
        IDBDataExchangePackage DBDataExchangePackage { get; }
        IDataExchangeControllerObject GetObject(IObjectIdentifier objectIdentifier);
    }

    /// <summary>An attribute's value: read from the source, resolved (a reference: to the attribute it refers to) and adjusted for saving.</summary>
    public interface IDataExchangeControllerValue
    {
        /// <summary>
        /// A value goes through three stages: Value as read, ResolvedValue after Resolve, and
        /// AdjustedValue for saving. IsResolved and IsAdjusted tell whether the later two stages
        /// are available.
        /// </summary>
        object Value { get; }
        bool IsResolved { get; }
        object ResolvedValue { get; }
        bool IsAdjusted { get; }
        object AdjustedValue { get; set; }
        SaveObjectAction ReferecedObjectAction { get; set; }
        void Resolve();
    }

    public interface IDataExchangeControllerAttribute
    {
        IAttributeIdentifier Identifier { get; }
        int GroupId { get; }
        bool IsEmptyGroup { get; }
        IDataExchangeControllerValue Value { get; }
        /// <summary>
        /// TemplateAttribute can only be read; it is changed through SetTemplateAttribute.
        /// </summary>
        IDataExchangeControllerAttribute TemplateAttribute { get; }
        void SetTemplateAttribute(IDataExchangeControllerAttribute templateAttribute);
        IDataExchangeControllerObject DataExchangeControllerObject { get; }
    }

    public interface IDataExchangeControllerObject
    {
        IDataExchangeController DataExchangeController { get; }
        IObjectIdentifier ObjectIdentifier { get; }
        IClassIdentifier ClassIdentifier { get; }
        int AttributesCount { get; }
        /// <summary>
        /// An attribute can be reached by its position or by its name.
        /// </summary>
        IDataExchangeControllerAttribute this[int index] { get; }
        IDataExchangeControllerAttribute this[string attributeName] { get; }
        void AddAttribute(IBaseAttribute attribute);
        /// <summary>
        /// IsObjectExists can be set by callers, and SetFullyRetrieved marks the object's loading
        /// as done.
        /// </summary>
        bool IsObjectExists { get; set; }
        void SetFullyRetrieved();
        bool IsSaveable { get; }
        bool IsSaved { get; set; }
        SaveObjectAction SaveObjectActtion { get; set; }
        int EvaliationRank { get; set; }
        int ChildrenEvaliationRank { get; set; }
        IDBDataExchangeObject DBDataExchangeObject { get; }
    }

    public interface IDataExchangeControllerObjectDictionary
    {
        /// <summary>
        /// Objects are looked up by a string key, but the dictionary also has an order: IndexOf and
        /// ItemByIndex work by position, and ToArray and FromArray move all entries at once.
        /// </summary>
        bool TryGetValue(string key, out IDataExchangeControllerObject controllerObject);
        IDataExchangeControllerObject this[string key] { get; set; }
        int Count { get; }
        object[] ToArray();
        void FromArray(object[] objectsArray);
        int IndexOf(string key);
        IDataExchangeControllerObject ItemByIndex(int idx);
        bool ContainsKey(string key);
        ICollection Values { get; }
        IDictionaryEnumerator GetEnumerator();
    }

    /// <summary>A relation handler serves the classes it treats.</summary>
    public interface IRelationHandler
    {
        /// <summary>
        /// A handler is asked only about classes for which IsClassTreated returns true.
        /// </summary>
        bool IsClassTreated(IClassIdentifier classIdentifier);
    }

    public interface ILoadRelationHandler : IRelationHandler
    {
        /// <returns>Attributes without values if the object is new (isObjectExists = false).</returns>
        IBaseAttributesList GetRelatedAttributes(IObjectIdentifier objectIdentifier, out bool isObjectExists);
    }

    public interface ISaveRelationHandler : IRelationHandler
    {
        /// <summary>
        /// There are two ways to answer an adjust request: GetAjustedAttributes returns adjusted
        /// values, and GetEmptyAdjustedValues returns empty ones for the same attributes.
        /// </summary>
        IAdjustedAttributesList GetAjustedAttributes(IAdjustAttributesList attributes);
        IAdjustedAttributesList GetEmptyAdjustedValues(IAdjustAttributesList attributes);
        /// <summary>
        /// Reports through its result whether the attributes were saved under the given action.
        /// </summary>
        bool SaveObjectAttributes(IBaseAttributesList attributes, SaveObjectAction saveObjectAction);
    }
}

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces.Events
{
    public class EvaluateObjectEventArgs : System.EventArgs
    {
        /// <summary>
        /// Each field is readonly and set once by the constructor, so handlers see the object the
        /// event was raised for.
        /// </summary>
        public readonly IDataExchangeControllerObject PackageObject;
        public EvaluateObjectEventArgs(IDataExchangeControllerObject packageObject) { PackageObject = packageObject; }
    }

    public class SaveObjectEventArgs : System.EventArgs
    {
        public readonly IDataExchangeControllerObject PackageObject;
        /// <summary>
        /// Carries the attribute list being saved together with the package object it belongs to.
        /// </summary>
        public readonly IBaseAttributesList Attributes;
        public SaveObjectEventArgs(IDataExchangeControllerObject packageObject, IBaseAttributesList attributes)
        {
            PackageObject = packageObject;
            Attributes = attributes;
        }
    }

    /// <summary>
    /// Handler signatures for the evaluate and save events, following the sender and EventArgs
    /// pattern.
    /// </summary>
    public delegate void EvaluateObjectEventHandler(object sender, EvaluateObjectEventArgs e);
    public delegate void SaveObjectEventHandler(object sender, SaveObjectEventArgs e);
}
