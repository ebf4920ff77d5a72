// Data-exchange controller (missing from the checkout, written from the calls of 072's adapter and
// 060's contracts): a package whose objects are loaded by a load adapter on first request and kept
// by primary set in 030's DataExchangeControllerObjectDictionary; objects, attributes and values as
// the adapter evaluates and saves them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllers
{
    /// <summary>
    /// Objects are keyed by their PrimarySetString, so two identifiers with the same primary set
    /// share one object. The load adapter is not serialized: after deserialization it is null until
    /// LoadAdapter is set, and GetObject for an object not yet held needs it.
    /// </summary>
    [Serializable]
    public class DataExchangeController : BaseDataExchangePackage, IDataExchangeController, IDeserializationCallback
    {
        [NonSerialized]
        private IDataExchangeControllerAdapterLoad loadAdapter;
        /// <summary>
        /// Rebuilt with the same size argument in OnDeserialization; this field initializer also
        /// runs in the serialization constructor.
        /// </summary>
        private DataExchangeControllerObjectDictionary objects = new DataExchangeControllerObjectDictionary(1000);
        /// <summary>
        /// Holds the array read by InternalInit only until OnDeserialization indexes it.
        /// </summary>
        [NonSerialized]
        private object[] deserializedObjects;

        public DataExchangeController(IDataExchangePackageIdentifier identifier, IDataExchangeControllerAdapterLoad loadAdapter)
            : base(identifier)
        {
            this.loadAdapter = loadAdapter;
        }

        protected DataExchangeController(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public IDBDataExchangePackage DBDataExchangePackage { get; set; }

        public IDataExchangeControllerAdapterLoad LoadAdapter
        {
            get { return loadAdapter; }
            set { loadAdapter = value; }
        }

        public int Count { get { return objects.Count; } }

        public IDataExchangeControllerObject this[int index] { get { return objects.ItemByIndex(index); } }

        /// <summary>The package's object of that primary set, loaded through the adapter when first asked for.</summary>
        public IDataExchangeControllerObject GetObject(IObjectIdentifier objectIdentifier)
        {
            IDataExchangeControllerObject result;
            // The lookup and the insert share one lock, so concurrent requests for the same
            // primary set get the same object instance.
            lock (objects)
            {
                if (objects.TryGetValue(objectIdentifier.PrimarySetString, out result))
                    return result;
                result = new DataExchangeControllerObject(this, objectIdentifier);
                // Registered before it is filled, so a lookup of the same primary set during the
                // fill, such as a reference back to it, finds this object instead of creating
                // another.
                objects[objectIdentifier.PrimarySetString] = result;
            }
            // The adapter runs outside the lock and only for a newly created object; later calls
            // return the stored one without loading.
            loadAdapter.FillDataExchangeControllerObjectAttributes(result, objectIdentifier);
            return result;
        }

        /// <summary>The object of that primary set if the package holds it (nothing is loaded).</summary>
        internal bool TryGetObject(IObjectIdentifier objectIdentifier, out IDataExchangeControllerObject result)
        {
            // Reads the dictionary without the lock and never creates or loads an object.
            return objects.TryGetValue(objectIdentifier.PrimarySetString, out result);
        }

        public override void GetItemData(SerializationInfo info, IPackageSerializationContext context)
        {
            base.GetItemData(info, context);
            // Objects are written as a flat array under "objects" and indexed again on reading.
            info.AddValue("objects", objects.ToArray());
        }

        protected override void InternalInit(SerializationInfo info)
        {
            base.InternalInit(info);
            // Only kept here; indexing waits for OnDeserialization, when the objects in the array
            // are complete.
            deserializedObjects = (object[])info.GetValue("objects", typeof(object[]));
        }

        /// <summary>The objects are indexed once the whole graph is read.</summary>
        public void OnDeserialization(object sender)
        {
            objects = new DataExchangeControllerObjectDictionary(1000);
            objects.FromArray(deserializedObjects);
            // The array is dropped once the dictionary holds its contents.
            deserializedObjects = null;
        }
    }

    /// <summary>
    /// Attributes stay in the order AddAttribute adds them; IsSaveable turns true only through
    /// SetFullyRetrieved and never back.
    /// </summary>
    [Serializable]
    public class DataExchangeControllerObject : IDataExchangeControllerObject
    {
        private readonly IDataExchangeController controller;
        private readonly IObjectIdentifier objectIdentifier;
        private readonly List<IDataExchangeControllerAttribute> attributes = new List<IDataExchangeControllerAttribute>();
        private bool fullyRetrieved;

        public DataExchangeControllerObject(IDataExchangeController controller, IObjectIdentifier objectIdentifier)
        {
            this.controller = controller;
            this.objectIdentifier = objectIdentifier;
        }

        public IDataExchangeController DataExchangeController { get { return controller; } }
        public IObjectIdentifier ObjectIdentifier { get { return objectIdentifier; } }
        public IClassIdentifier ClassIdentifier { get { return objectIdentifier.ClassIdentifier; } }
        public int AttributesCount { get { return attributes.Count; } }
        public IDataExchangeControllerAttribute this[int index] { get { return attributes[index]; } }
        public IDataExchangeControllerAttribute this[string attributeName]
        {
            // Linear search returning the first attribute with that name, or null when none
            // matches; ResolveReference turns that null into an exception.
            get { return attributes.Find(a => a.Identifier.AttributeName == attributeName); }
        }

        public void AddAttribute(IBaseAttribute attribute)
        {
            // The attribute's identifier is replaced by the one the controller's
            // GetAttributeIdentifier returns; the raw value becomes a DataExchangeControllerValue,
            // which marks it resolved unless it is an IObjectIdentifier.
            attributes.Add(new DataExchangeControllerAttribute(this, controller.GetAttributeIdentifier(attribute.Identifier, false), attribute.GroupId, attribute.Value));
        }

        public bool IsObjectExists { get; set; }
        public void SetFullyRetrieved() { fullyRetrieved = true; }
        /// <summary>Only an object whose attributes are all loaded is evaluated and saved.</summary>
        public bool IsSaveable { get { return fullyRetrieved; } }
        public bool IsSaved { get; set; }
        public SaveObjectAction SaveObjectActtion { get; set; }
        public int EvaliationRank { get; set; }
        public int ChildrenEvaliationRank { get; set; }
        public IDBDataExchangeObject DBDataExchangeObject { get; set; }
    }

    [Serializable]
    public class DataExchangeControllerAttribute : IDataExchangeControllerAttribute
    {
        private readonly DataExchangeControllerObject controllerObject;
        private readonly IAttributeIdentifier identifier;
        private readonly int groupId;
        private readonly DataExchangeControllerValue value;
        /// <summary>
        /// Null until SetTemplateAttribute is called; it is the only field not fixed at
        /// construction.
        /// </summary>
        private IDataExchangeControllerAttribute templateAttribute;

        public DataExchangeControllerAttribute(DataExchangeControllerObject controllerObject, IAttributeIdentifier identifier, int groupId, object value)
        {
            this.controllerObject = controllerObject;
            this.identifier = identifier;
            this.groupId = groupId;
            this.value = new DataExchangeControllerValue(this, value);
        }

        public IAttributeIdentifier Identifier { get { return identifier; } }
        public int GroupId { get { return groupId; } }
        /// <summary>
        /// Example: group -1 is an empty group, group 0 is not.
        /// </summary>
        public bool IsEmptyGroup { get { return groupId < 0; } }
        public IDataExchangeControllerValue Value { get { return value; } }
        public IDataExchangeControllerAttribute TemplateAttribute { get { return templateAttribute; } }
        public void SetTemplateAttribute(IDataExchangeControllerAttribute templateAttribute) { this.templateAttribute = templateAttribute; }
        public IDataExchangeControllerObject DataExchangeControllerObject { get { return controllerObject; } }
    }

    /// <summary>
    /// A plain value is resolved as it is; a reference (an object identifier) resolves to the
    /// referred attribute of that object of the package.
    /// </summary>
    [Serializable]
    public class DataExchangeControllerValue : IDataExchangeControllerValue
    {
        private readonly DataExchangeControllerAttribute attribute;
        private readonly object value;
        private object resolvedValue;
        private bool isResolved;
        /// <summary>
        /// Adjusted values are kept apart from the resolved one, so Value and ResolvedValue are
        /// unchanged by an adjustment.
        /// </summary>
        private object adjustedValue;
        private bool isAdjusted;

        public DataExchangeControllerValue(DataExchangeControllerAttribute attribute, object value)
        {
            this.attribute = attribute;
            this.value = value;
            // Example: a string "A1" is resolved at once with ResolvedValue "A1"; an
            // IObjectIdentifier leaves IsResolved false and ResolvedValue null until Resolve runs.
            if (!(value is IObjectIdentifier))
            {
                resolvedValue = value;
                isResolved = true;
            }
        }

        public object Value { get { return value; } }
        public bool IsResolved { get { return isResolved; } }
        public object ResolvedValue { get { return resolvedValue; } }
        public bool IsAdjusted { get { return isAdjusted; } }
        public object AdjustedValue
        {
            get { return adjustedValue; }
            // Any assignment, null included, sets IsAdjusted.
            set { adjustedValue = value; isAdjusted = true; }
        }
        public SaveObjectAction ReferecedObjectAction { get; set; }

        /// <summary>Resolves the unresolved values of the attribute's group in its object.</summary>
        public void Resolve()
        {
            IDataExchangeControllerObject owner = attribute.DataExchangeControllerObject;
            // Example: with A and B in group 2 and C in group 3, all references, Resolve on A's
            // value resolves A and B and leaves C unresolved; it does so even when A's own value
            // is plain.
            for (int i = 0; i < owner.AttributesCount; i++)
            {
                IDataExchangeControllerAttribute other = owner[i];
                // The cast needs every attribute value of the object to be a
                // DataExchangeControllerValue; any other implementation throws
                // InvalidCastException here.
                DataExchangeControllerValue otherValue = (DataExchangeControllerValue)other.Value;
                // Values already resolved are skipped, so calling Resolve again loads nothing
                // more.
                if (other.GroupId == attribute.GroupId && !otherValue.isResolved)
                    otherValue.ResolveReference(other);
            }
        }

        private void ResolveReference(IDataExchangeControllerAttribute owner)
        {
            // GetObject may load the referred object through the load adapter if the package does
            // not hold it yet.
            IDataExchangeControllerObject referred = owner.DataExchangeControllerObject.DataExchangeController.GetObject((IObjectIdentifier)value);
            // The attribute named by this attribute's ReferencedIdentifier is looked up in the
            // referred object.
            IDataExchangeControllerAttribute target = referred[owner.Identifier.ReferencedIdentifier.AttributeName];
            if (target == null)
                throw new Exception("Referenced attribute " + owner.Identifier.ReferencedIdentifier + " was not found.");
            // The resolved value is the referred attribute itself, not that attribute's value.
            resolvedValue = target;
            isResolved = true;
        }
    }
}
