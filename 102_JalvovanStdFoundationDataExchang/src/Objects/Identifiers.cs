// Public data-exchange library (missing from the checkout): the identifier objects the factory makes.
using System;
using System.Collections.Generic;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;

namespace Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.PrivateObjects
{
    /// <summary>
    /// Its string form is empty, so a class identifier holding it prints and compares as an empty
    /// string.
    /// </summary>
    [Serializable]
    class EmptyObject : IEmptyObject
    {
        public override string ToString() { return string.Empty; }
    }

    [Serializable]
    class ClassIdentifier : IClassIdentifier
    {
        private readonly object value;
        public ClassIdentifier(object value) { this.value = value; }
        public object Value { get { return value; } }
        public bool IsEqual(IClassIdentifier classIdentifier)
        {
            // Compares string forms, not values: identifiers holding 5 and "5" are equal.
            // Convert.ToString gives an empty string for null, so a null-valued identifier equals
            // an empty one. Equals is not overridden, so this is the equality the class offers.
            return classIdentifier != null && ToString() == classIdentifier.ToString();
        }
        public override string ToString() { return Convert.ToString(value); }
    }

    [Serializable]
    class EmptyClassIdentifier : ClassIdentifier, IEmptyClassIdentifier
    {
        public EmptyClassIdentifier() : base(new EmptyObject()) { }
    }

    [Serializable]
    class AttributeIdentifier : IAttributeIdentifier
    {
        private readonly IClassIdentifier classIdentifier;
        private readonly string attributeName;
        private readonly IAttributeIdentifier referencedIdentifier;
        public AttributeIdentifier(IClassIdentifier classIdentifier, string attributeName, IAttributeIdentifier referencedIdentifier)
        {
            this.classIdentifier = classIdentifier;
            this.attributeName = attributeName;
            this.referencedIdentifier = referencedIdentifier;
        }
        public IClassIdentifier ClassIdentifier { get { return classIdentifier; } }
        public string AttributeName { get { return attributeName; } }
        public IAttributeIdentifier ReferencedIdentifier { get { return referencedIdentifier; } }
        /// <summary>
        /// An identifier whose reference is null or an empty attribute identifier counts as a plain
        /// attribute.
        /// </summary>
        public bool IsReference { get { return referencedIdentifier != null && !(referencedIdentifier is IEmptyAttributeIdentifier); } }
        public override string ToString()
        {
            // Gives "Order.Id" for a plain attribute and "Order.CustomerId->Customer.Id" for a
            // reference. The referenced identifier adds its own string form, so a chain of
            // references is written out in full.
            return classIdentifier + "." + attributeName + (IsReference ? "->" + referencedIdentifier : string.Empty);
        }
        /// <summary>
        /// Equality and hashing both use the string form, so identifiers made separately for the
        /// same class, name and reference are equal dictionary keys. Any IAttributeIdentifier whose
        /// ToString matches counts as equal.
        /// </summary>
        public override bool Equals(object obj) { return obj is IAttributeIdentifier && obj.ToString() == ToString(); }
        public override int GetHashCode() { return ToString().GetHashCode(); }
    }

    [Serializable]
    class EmptyAttributeIdentifier : AttributeIdentifier, IEmptyAttributeIdentifier
    {
        /// <summary>
        /// Its string form is "." because the class and the name are both empty and there is no
        /// reference.
        /// </summary>
        public EmptyAttributeIdentifier() : base(new EmptyClassIdentifier(), string.Empty, null) { }
    }

    [Serializable]
    class ObjectIdentifier : IObjectIdentifier
    {
        private readonly IClassIdentifier classIdentifier;
        private readonly string[] names;
        private readonly object[] values;
        public ObjectIdentifier(IClassIdentifier classIdentifier, string[] names, object[] values)
        {
            this.classIdentifier = classIdentifier;
            this.names = names;
            this.values = values;
        }
        public IClassIdentifier ClassIdentifier { get { return classIdentifier; } }
        public string[] PrimaryAttributeNames { get { return names; } }
        public object[] PrimaryValues { get { return values; } }
        public string PrimarySetString
        {
            // The class followed by the primary values joined by "|": class Order with values 42
            // and "A" gives "Order:42|A". The names are not part of it, and a null values array
            // makes Array.ConvertAll throw ArgumentNullException.
            get { return classIdentifier + ":" + string.Join("|", Array.ConvertAll(values, Convert.ToString)); }
        }
        public override string ToString() { return PrimarySetString; }
    }

    [Serializable]
    class PackageIdentifier : IDataExchangePackageIdentifier
    {
        private readonly string name;
        public PackageIdentifier(string name) { this.name = name; }
        public string Name { get { return name; } }
        public override string ToString() { return name; }
    }

    /// <summary>
    /// The IClassIdentifierDictionary members are met by Dictionary's own public TryGetValue and
    /// indexer. Keys use the default string comparer, so they are case-sensitive.
    /// </summary>
    [Serializable]
    class ClassIdentifierDictionary : Dictionary<string, IClassIdentifier>, IClassIdentifierDictionary
    {
        public ClassIdentifierDictionary(int capacity) : base(capacity) { }
        /// <summary>
        /// Dictionary deserializes through this constructor, so binary deserialization of the
        /// subclass needs it.
        /// </summary>
        protected ClassIdentifierDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    class AttributeIdentifierDictionary : Dictionary<string, IAttributeIdentifier>, IAttributeIdentifierDictionary
    {
        public AttributeIdentifierDictionary(int capacity) : base(capacity) { }
        /// <summary>
        /// Needed for the same reason as in ClassIdentifierDictionary: Dictionary rebuilds itself
        /// through this constructor when deserialized.
        /// </summary>
        protected AttributeIdentifierDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
