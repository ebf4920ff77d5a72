// Delta package (missing from the checkout, written from 060's contracts and 072's
// SaveDeletedDeltaObects): the difference between an old and a new version of a package. For each
// compare direction (OldToNew: from the old package to the new one, NewToOld: back) it holds a delta
// object for each object the second package adds (Created, all its attributes), changes (Modified,
// the attributes whose values differ, with the second package's values) and removes (Destroy, all
// its attributes). The objects the new package removes are to be deleted from the target when the
// new package is saved: only they get DeletedDeltaSaveObjectAction Destroy, the others NoSave.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.Formatter;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllers
{
    /// <summary>
    /// Each delta is built from two controllers or read back from serialized data. deltaObjects
    /// keeps creation order for the indexer, and mapped looks a delta object up by direction and
    /// object; both always hold the same objects.
    /// </summary>
    [Serializable]
    public class DataExchangePackageDelta : BaseDataExchangePackage, IDataExchangePackageDelta, IDeserializationCallback
    {
        /// <summary>
        /// Only the identifiers of the compared packages are kept, not the controllers themselves.
        /// </summary>
        private IDataExchangePackageIdentifier oldPackageIdentifier;
        private IDataExchangePackageIdentifier newPackageIdentifier;
        /// <summary>
        /// Holds the delta objects of both directions in the order they were made. The OldToNew
        /// ones come first, then the NewToOld ones, and within each direction the created or
        /// modified objects come before the removed ones. UpdateDeltaObject appends any new delta
        /// object at the end.
        /// </summary>
        private List<DataExchangePackageDeltaObject> deltaObjects = new List<DataExchangePackageDeltaObject>();
        /// <summary>Delta objects by compare direction and primary set of the object they stand for.</summary>
        private Dictionary<string, DataExchangePackageDeltaObject> mapped = new Dictionary<string, DataExchangePackageDeltaObject>();
        /// <summary>
        /// Holds the raw array between InternalInit and OnDeserialization, because the objects in
        /// it are only complete once the whole graph has been read. OnDeserialization clears it
        /// afterwards.
        /// </summary>
        [NonSerialized]
        private object[] deserializedObjects;

        /// <summary>
        /// The second Compare call swaps the packages, so every difference is recorded once per
        /// direction. For example, an object that only the new package has is Created in OldToNew
        /// and Destroy in NewToOld.
        /// </summary>
        public DataExchangePackageDelta(IDataExchangePackageIdentifier identifier, DataExchangeController oldPackage, DataExchangeController newPackage)
            : base(identifier)
        {
            oldPackageIdentifier = oldPackage.Identifier;
            newPackageIdentifier = newPackage.Identifier;
            Compare(oldPackage, newPackage, CompareDirectionEnum.OldToNew);
            Compare(newPackage, oldPackage, CompareDirectionEnum.NewToOld);
        }

        /// <summary>
        /// Field initializers still run here, so deltaObjects and mapped start out empty.
        /// OnDeserialization later replaces both with the objects that were read.
        /// </summary>
        protected DataExchangePackageDelta(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Records what turning `from` into `to` takes. An object of `to` that is missing in `from`
        /// becomes Created with every attribute. An object in both becomes Modified only if some
        /// attribute of `to` is absent from `from` or differs there, and it carries just those
        /// attributes with `to`'s values. An object of `from` that is missing in `to` becomes
        /// Destroy with all its attributes. An attribute that only `from` has is never recorded for
        /// a shared object.
        /// </summary>
        private void Compare(DataExchangeController from, DataExchangeController to, CompareDirectionEnum compareDirection)
        {
            IDataExchangeControllerObject fromObject, toObject;
            for (int i = 0; i < to.Count; i++)
            {
                toObject = to[i];
                bool isNew = !from.TryGetObject(toObject.ObjectIdentifier, out fromObject);
                // For a shared object, the delta object is made only at the first differing
                // attribute. An unchanged object therefore gets no delta object and no entry in
                // mapped.
                DataExchangePackageDeltaObject deltaObject = isNew ? NewDeltaObject(toObject, compareDirection, SaveObjectAction.Created) : null;
                for (int j = 0; j < toObject.AttributesCount; j++)
                {
                    IDataExchangeControllerAttribute attribute = toObject[j];
                    // fromObject is only meaningful when TryGetObject succeeded, hence the isNew
                    // guard. A null result means `from` lacks this attribute, which counts as a
                    // change.
                    IDataExchangeControllerAttribute fromAttribute = isNew ? null : fromObject[attribute.Identifier.AttributeName];
                    // Example: an old Length of 10 and a new Length of 12 give, in OldToNew, a
                    // Modified object holding Length 12, and in NewToOld a Modified object holding
                    // Length 10.
                    if (isNew || fromAttribute == null || !IsSameValue(attribute.Value.Value, fromAttribute.Value.Value))
                    {
                        deltaObject = deltaObject ?? NewDeltaObject(toObject, compareDirection, SaveObjectAction.Modified);
                        AddAttribute(deltaObject, attribute.Identifier, attribute.Value.Value, attribute.GroupId);
                    }
                }
            }
            for (int i = 0; i < from.Count; i++)
            {
                fromObject = from[i];
                // Objects present in both packages were handled by the first loop, so only objects
                // that `to` lacks reach the Destroy branch. As a result, no object gets two delta
                // objects in one direction, which mapped.Add would reject.
                if (to.TryGetObject(fromObject.ObjectIdentifier, out toObject))
                    continue;
                DataExchangePackageDeltaObject deltaObject = NewDeltaObject(fromObject, compareDirection, SaveObjectAction.Destroy);
                // Only the OldToNew removals, that is the objects the new package drops, are
                // marked for deletion on save. Their mirror entries from NewToOld get NoSave.
                deltaObject.DeletedDeltaSaveObjectAction = compareDirection == CompareDirectionEnum.OldToNew ? SaveObjectAction.Destroy : SaveObjectAction.NoSave;
                for (int j = 0; j < fromObject.AttributesCount; j++)
                    AddAttribute(deltaObject, fromObject[j].Identifier, fromObject[j].Value.Value, fromObject[j].GroupId);
            }
        }

        /// <summary>References are equal when they name the same object.</summary>
        private static bool IsSameValue(object value, object other)
        {
            IObjectIdentifier reference = value as IObjectIdentifier, otherReference = other as IObjectIdentifier;
            // Two references count as equal when their primary set strings match, even if they are
            // different instances. For any other values the static object.Equals applies, so two
            // nulls are equal and a null is never equal to a value.
            return reference != null && otherReference != null ? reference.PrimarySetString == otherReference.PrimarySetString : Equals(value, other);
        }

        private static string Key(IObjectIdentifier objectIdentifier, CompareDirectionEnum compareDirection)
        {
            // The enum's name keeps the two directions apart. For example, an object with primary
            // set string S gets the keys "OldToNew:S" and "NewToOld:S".
            return compareDirection + ":" + objectIdentifier.PrimarySetString;
        }

        private DataExchangePackageDeltaObject NewDeltaObject(IDataExchangeControllerObject packageObject, CompareDirectionEnum compareDirection, SaveObjectAction saveObjectAction)
        {
            DataExchangePackageDeltaObject result = new DataExchangePackageDeltaObject(this, packageObject.ObjectIdentifier, compareDirection, packageObject.DBDataExchangeObject);
            result.SaveObjectAction = saveObjectAction;
            deltaObjects.Add(result);
            // Dictionary.Add throws ArgumentException if the object already has a delta object for
            // this direction. Compare's loop structure and UpdateDeltaObject's lookup through
            // GetMappedDeltaObject keep that from happening.
            mapped.Add(Key(packageObject.ObjectIdentifier, compareDirection), result);
            return result;
        }

        private void AddAttribute(DataExchangePackageDeltaObject deltaObject, IAttributeIdentifier identifier, object value, int groupId)
        {
            // The identifier is passed through the base class's GetAttributeIdentifier before it
            // is stored. The delta object's AddAttribute replaces an attribute of the same name,
            // so adding one again updates it rather than duplicating it.
            deltaObject.AddAttribute(new DataExchangePackageDeltaAttribute(GetAttributeIdentifier(identifier, false), value, groupId));
        }

        public IDataExchangePackageIdentifier NewPackageIdentifier { get { return newPackageIdentifier; } }
        public IDataExchangePackageIdentifier OldPackageIdentifier { get { return oldPackageIdentifier; } }
        /// <summary>
        /// This field is not serialized, so after deserialization DBPackage is null until a caller
        /// sets it again.
        /// </summary>
        [NonSerialized]
        private IDBDataExchangePackage dbPackage;
        public IDBDataExchangePackage DBPackage { get { return dbPackage; } set { dbPackage = value; } }
        /// <summary>
        /// Counts the delta objects of both directions together, so this[i] mixes OldToNew and
        /// NewToOld entries. Check CompareDirection on each one.
        /// </summary>
        public int Count { get { return deltaObjects.Count; } }
        public IDataExchangePackageDeltaObject this[int i] { get { return deltaObjects[i]; } }

        /// <summary>
        /// Returns null when the object has no delta object in that direction, for example an
        /// object that is unchanged between the packages, since Compare creates none for it.
        /// </summary>
        public IDataExchangePackageDeltaObject GetMappedDeltaObject(IObjectIdentifier mainObjectIdentifier, CompareDirectionEnum compareDirection)
        {
            DataExchangePackageDeltaObject result;
            mapped.TryGetValue(Key(mainObjectIdentifier, compareDirection), out result);
            return result;
        }

        /// <summary>Sets the attributes' values in the object's delta object of that direction; an object with none gets one (Modified).</summary>
        public void UpdateDeltaObject(IDataExchangeControllerObject mainPackageObject, IResolvedUpdateAttributesList attributes, CompareDirectionEnum compareDirection)
        {
            // An existing delta object is reused and keeps its SaveObjectAction, so a Created or
            // Destroy entry stays as it is. A Modified delta object is made only for an object
            // Compare found unchanged.
            DataExchangePackageDeltaObject deltaObject = (DataExchangePackageDeltaObject)GetMappedDeltaObject(mainPackageObject.ObjectIdentifier, compareDirection)
                ?? NewDeltaObject(mainPackageObject, compareDirection, SaveObjectAction.Modified);
            // Each given attribute replaces any attribute of the same name already in the delta
            // object; otherwise it is appended.
            foreach (IBaseAttribute attribute in attributes)
                AddAttribute(deltaObject, attribute.Identifier, attribute.Value, attribute.GroupId);
        }

        public override void GetItemData(SerializationInfo info, IPackageSerializationContext context)
        {
            base.GetItemData(info, context);
            info.AddValue("oldPackageIdentifier", oldPackageIdentifier);
            info.AddValue("newPackageIdentifier", newPackageIdentifier);
            // The list is written as an array and the mapped dictionary is not written.
            // OnDeserialization rebuilds mapped from these objects.
            info.AddValue("deltaObjects", deltaObjects.ToArray());
        }

        protected override void InternalInit(SerializationInfo info)
        {
            base.InternalInit(info);
            oldPackageIdentifier = (IDataExchangePackageIdentifier)info.GetValue("oldPackageIdentifier", typeof(IDataExchangePackageIdentifier));
            newPackageIdentifier = (IDataExchangePackageIdentifier)info.GetValue("newPackageIdentifier", typeof(IDataExchangePackageIdentifier));
            // The array is read as object[] and kept aside. Its objects are only indexed in
            // OnDeserialization, once the whole graph is complete.
            deserializedObjects = (object[])info.GetValue("deltaObjects", typeof(object[]));
        }

        /// <summary>The delta objects are indexed and given back their package once the whole graph is read.</summary>
        public void OnDeserialization(object sender)
        {
            // Both collections are rebuilt in the array's order, so the indexer returns the
            // objects in the same order as before serialization.
            deltaObjects = new List<DataExchangePackageDeltaObject>();
            mapped = new Dictionary<string, DataExchangePackageDeltaObject>();
            foreach (DataExchangePackageDeltaObject deltaObject in deserializedObjects)
            {
                // The deserialization constructor of the delta objects leaves package null, so it
                // is set here through the internal field.
                deltaObject.package = this;
                deltaObjects.Add(deltaObject);
                mapped.Add(Key(deltaObject.ObjectIdentifier, deltaObject.CompareDirection), deltaObject);
            }
            // The array is dropped once its objects are in the list and the map.
            deserializedObjects = null;
        }
    }

    /// <summary>
    /// Describes one object's change in one direction: the object's identifier, what to do with it
    /// on save, and the changed attributes. AddAttribute keeps the attributes unique by
    /// AttributeName.
    /// </summary>
    [Serializable]
    public class DataExchangePackageDeltaObject : IDataExchangePackageDeltaObject, ISerializable
    {
        /// <summary>
        /// This field is internal so that DataExchangePackageDelta.OnDeserialization can restore
        /// it. GetItemData does not write it.
        /// </summary>
        internal IBaseDataExchangePackage package;
        private readonly IObjectIdentifier objectIdentifier;
        private readonly CompareDirectionEnum compareDirection;
        private readonly List<IDataExchangePackageDeltaAttribute> attributes;
        /// <summary>
        /// GetItemData does not write this field either, so DBDataExchangeObject is null on a
        /// deserialized delta object.
        /// </summary>
        private readonly IDBDataExchangeObject dbObject;

        public DataExchangePackageDeltaObject(IBaseDataExchangePackage package, IObjectIdentifier objectIdentifier, CompareDirectionEnum compareDirection, IDBDataExchangeObject dbObject)
        {
            this.package = package;
            this.objectIdentifier = objectIdentifier;
            this.compareDirection = compareDirection;
            this.dbObject = dbObject;
            attributes = new List<IDataExchangePackageDeltaAttribute>();
        }

        /// <summary>The package sets itself back when the graph is read; the database object is not kept.</summary>
        protected DataExchangePackageDeltaObject(SerializationInfo info, StreamingContext context)
        {
            objectIdentifier = (IObjectIdentifier)info.GetValue("objectIdentifier", typeof(IObjectIdentifier));
            // The enums are stored as int, so renumbering CompareDirectionEnum or SaveObjectAction
            // members would change how stored deltas read back.
            compareDirection = (CompareDirectionEnum)info.GetInt32("compareDirection");
            SaveObjectAction = (SaveObjectAction)info.GetInt32("saveObjectAction");
            DeletedDeltaSaveObjectAction = (SaveObjectAction)info.GetInt32("deletedDeltaSaveObjectAction");
            IsChangeActionCandidate = info.GetBoolean("isChangeActionCandidate");
            // The array is copied into a new list so that AddAttribute can change it later.
            attributes = new List<IDataExchangePackageDeltaAttribute>((IDataExchangePackageDeltaAttribute[])info.GetValue("attributes", typeof(IDataExchangePackageDeltaAttribute[])));
        }

        public void GetItemData(SerializationInfo info, IPackageSerializationContext context)
        {
            info.AddValue("objectIdentifier", objectIdentifier);
            info.AddValue("compareDirection", (int)compareDirection);
            info.AddValue("saveObjectAction", (int)SaveObjectAction);
            info.AddValue("deletedDeltaSaveObjectAction", (int)DeletedDeltaSaveObjectAction);
            info.AddValue("isChangeActionCandidate", IsChangeActionCandidate);
            info.AddValue("attributes", attributes.ToArray());
        }

        /// <summary>
        /// Standard serialization is routed to GetItemData with the global package serialization
        /// context, so both paths write the same keys.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetItemData(info, GlobalObjects.packageSerializationContext);
        }

        public IBaseDataExchangePackage DataExchangePackage { get { return package; } }
        public IObjectIdentifier ObjectIdentifier { get { return objectIdentifier; } }
        public CompareDirectionEnum CompareDirection { get { return compareDirection; } }
        public SaveObjectAction SaveObjectAction { get; set; }
        public SaveObjectAction DeletedDeltaSaveObjectAction { get; set; }
        public bool IsChangeActionCandidate { get; set; }
        public IDBDataExchangeObject DBDataExchangeObject { get { return dbObject; } }
        /// <summary>No package of this build holds extended objects.</summary>
        public bool IsExtendedObjectIdentifier { get { return false; } }
        public int AttributesCount { get { return attributes.Count; } }
        public IDataExchangePackageDeltaAttribute this[int idx] { get { return attributes[idx]; } }
        public IDataExchangePackageDeltaAttribute this[string attributeName]
        {
            // Returns null when no attribute has that name. The match uses string ==, so it is
            // exact and case-sensitive.
            get { return attributes.Find(a => a.Identifier.AttributeName == attributeName); }
        }
        public IBaseAttribute BaseAttributeByIndex(int index) { return this[index]; }
        public IBaseAttribute BaseAttributeByName(string name) { return this[name]; }

        /// <summary>An attribute of a name the object already holds replaces it.</summary>
        public void AddAttribute(IDataExchangePackageDeltaAttribute attribute)
        {
            // Replacing in place keeps the attribute at its original index, so an index taken
            // earlier still points to the same name.
            int index = attributes.FindIndex(a => a.Identifier.AttributeName == attribute.Identifier.AttributeName);
            if (index < 0)
                attributes.Add(attribute);
            else
                attributes[index] = attribute;
        }

        /// <summary>The object the group's reference names (none for a group of plain values).</summary>
        public IObjectIdentifier GetObjectIdentifierByGroupId(int groupId)
        {
            // The first attribute of the group whose value is an object reference decides the
            // result. If a group has several references, only the first one is returned.
            IDataExchangePackageDeltaAttribute reference = attributes.Find(a => a.GroupId == groupId && a.Value is IObjectIdentifier);
            return reference == null ? null : (IObjectIdentifier)reference.Value;
        }

        public IBaseAttributesList GetGroupContentByGroupId(int groupId)
        {
            // A new list is made on each call and filled in stored order. A group id that no
            // attribute has gives an empty list, not null.
            IBaseAttributesList result = PublicDataExchangeFactoryManager.PublicDataExchangeFactory.NewBaseAttributesList();
            foreach (IDataExchangePackageDeltaAttribute attribute in attributes.FindAll(a => a.GroupId == groupId))
                result.Add(attribute);
            return result;
        }
    }

    /// <summary>
    /// This type has no setters. To change a value, add a new attribute of the same name to the
    /// delta object, which replaces the old one.
    /// </summary>
    [Serializable]
    public class DataExchangePackageDeltaAttribute : IDataExchangePackageDeltaAttribute
    {
        private readonly IAttributeIdentifier identifier;
        private readonly object value;
        private readonly int groupId;

        public DataExchangePackageDeltaAttribute(IAttributeIdentifier identifier, object value, int groupId)
        {
            this.identifier = identifier;
            this.value = value;
            this.groupId = groupId;
        }

        public IAttributeIdentifier Identifier { get { return identifier; } }
        public object Value { get { return value; } }
        public int GroupId { get { return groupId; } }
    }
}
