// Public data-exchange library (missing from the checkout): attributes and attribute lists.
using System;
using System.Collections;
using System.Collections.Generic;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Enums;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.PrivateObjects
{
    /// <summary>
    /// The identifier is fixed at construction; the value and group id change only through SetValue
    /// and AdjustGroupId.
    /// </summary>
    [Serializable]
    class BaseAttribute : IBaseChangeableAttribute
    {
        /// <summary>Group ids of one handler lie in [index * GroupRange, (index + 1) * GroupRange).</summary>
        internal const int GroupRange = 100000;
        private readonly IAttributeIdentifier identifier;
        private object value;
        private int groupId;
        public BaseAttribute(IAttributeIdentifier identifier, object value, int groupId)
        {
            this.identifier = identifier;
            this.value = value;
            this.groupId = groupId;
        }
        public IAttributeIdentifier Identifier { get { return identifier; } }
        public object Value { get { return value; } }
        public int GroupId { get { return groupId; } }
        /// <summary>
        /// Keeps the group's offset within its range and replaces the range: group 200003 moved to
        /// handler 1 becomes 1 * 100000 + 3 = 100003.
        /// </summary>
        public void AdjustGroupId(int handlerIndex) { groupId = handlerIndex * GroupRange + groupId % GroupRange; }
        public void SetValue(object value) { this.value = value; }
    }

    /// <summary>
    /// AllowDuplicates starts false, so by default Add rejects a second attribute with the same
    /// AttributeName, whatever its class.
    /// </summary>
    [Serializable]
    class BaseAttributesList : IBaseAttributesList
    {
        private readonly List<IBaseAttribute> items = new List<IBaseAttribute>();
        public int Count { get { return items.Count; } }
        public IBaseAttribute this[int index] { get { return items[index]; } }
        public bool AllowDuplicates { get; set; }
        public void Add(IBaseAttribute attribute)
        {
            // The check is a linear scan that compares names ordinally and case-sensitively. It
            // runs before the item is stored, so a rejected attribute leaves the list unchanged.
            if (!AllowDuplicates && items.Exists(a => a.Identifier.AttributeName == attribute.Identifier.AttributeName))
                throw new Exception("Duplicate attribute " + attribute.Identifier.AttributeName);
            items.Add(attribute);
        }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>
    /// Adds the adjustment state to a base attribute. AdjustValue and DbValue start null, and
    /// ReferecedObjectAction starts at NoSave, the enum's zero.
    /// </summary>
    [Serializable]
    abstract class AbstractBaseAdjustAttribute : BaseAttribute, IAdjustAttribute
    {
        protected AbstractBaseAdjustAttribute(IAttributeIdentifier attributeIdentifier, object attributeValue, int groupId)
            : base(attributeIdentifier, attributeValue, groupId) { }
        public object AdjustValue { get; set; }
        public object DbValue { get; set; }
        public SaveObjectAction ReferecedObjectAction { get; set; }
    }

    [Serializable]
    class AdjustAttribute : AbstractBaseAdjustAttribute
    {
        public AdjustAttribute(IAttributeIdentifier attributeIdentifier, object attributeValue, int groupId)
            : base(attributeIdentifier, attributeValue, groupId) { }
    }

    /// <summary>
    /// Everything but CantResolveNow is fixed at construction, so a handler's answer can only be
    /// flagged afterwards, not changed.
    /// </summary>
    [Serializable]
    abstract class AbstractBaseAdjustedAttribute : IAdjustedAttribute
    {
        private readonly IAttributeIdentifier identifier;
        private readonly object value;
        private readonly int groupId;
        private readonly bool highPriority;
        protected AbstractBaseAdjustedAttribute(IAttributeIdentifier identifier, object value, int groupId, bool highPriority)
        {
            this.identifier = identifier;
            this.value = value;
            this.groupId = groupId;
            this.highPriority = highPriority;
        }
        public IAttributeIdentifier Identifier { get { return identifier; } }
        public object Value { get { return value; } }
        public int GroupId { get { return groupId; } }
        public bool HighPriority { get { return highPriority; } }
        public bool CantResolveNow { get; set; }
    }

    [Serializable]
    class AdjustedAttribute : AbstractBaseAdjustedAttribute
    {
        public AdjustedAttribute(IAttributeIdentifier identifier, object value, int groupId, bool highPriority)
            : base(identifier, value, groupId, highPriority) { }
    }

    /// <summary>
    /// Unlike BaseAttributesList, Add here checks nothing, so attributes with the same name can
    /// both be stored.
    /// </summary>
    [Serializable]
    class AdjustAttributesList : IAdjustAttributesList
    {
        private readonly List<IAdjustAttribute> items = new List<IAdjustAttribute>();
        public int Count { get { return items.Count; } }
        public IAdjustAttribute this[int index] { get { return items[index]; } }
        /// <summary>
        /// Returns the first attribute with exactly that name, or null, which is what
        /// IsAttributeExists tests for.
        /// </summary>
        public IAdjustAttribute this[string attributeName] { get { return items.Find(a => a.Identifier.AttributeName == attributeName); } }
        /// <summary>
        /// The class is read from the first attribute's identifier; an empty list has none and
        /// gives null.
        /// </summary>
        public IClassIdentifier ClassIdentifier { get { return items.Count == 0 ? null : items[0].Identifier.ClassIdentifier; } }
        public bool IsAttributeExists(string attributeName) { return this[attributeName] != null; }
        public void Add(IAdjustAttribute attribute) { items.Add(attribute); }
        /// <summary>
        /// The two flags start false and the three actions start at NoSave until the caller sets
        /// them.
        /// </summary>
        public bool IsObjectExists { get; set; }
        public bool IsDbPackageObjectExists { get; set; }
        public SaveObjectAction SaveObjectAction { get; set; }
        public SaveObjectAction DBSaveObjectAction { get; set; }
        public SaveObjectAction ParentPackageObjectAction { get; set; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>
    /// This list only counts and enumerates its items, with no lookup by index or name;
    /// SaveObjectAction starts at NoSave and HighPriority at false.
    /// </summary>
    [Serializable]
    class AdjustedAttributesList : IAdjustedAttributesList
    {
        private readonly List<IAdjustedAttribute> items = new List<IAdjustedAttribute>();
        public int Count { get { return items.Count; } }
        public void Add(IAdjustedAttribute attribute) { items.Add(attribute); }
        public SaveObjectAction SaveObjectAction { get; set; }
        public bool HighPriority { get; set; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
