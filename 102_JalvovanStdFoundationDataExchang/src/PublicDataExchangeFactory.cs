// Public data-exchange library (missing from the checkout): the factory of the library's objects and
// the place where the program's factory is kept.
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.PrivateObjects;

namespace Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary
{
    /// <summary>
    /// Every method is virtual, so a subclass installed in PublicDataExchangeFactoryManager can
    /// change which objects the library hands out, while callers keep working only through the
    /// interfaces.
    /// </summary>
    public class PublicDataExchangeFactory
    {
        public virtual IClassIdentifier NewClassIdentifier(object value) { return new ClassIdentifier(value); }
        public virtual IEmptyClassIdentifier NewEmptyClassIdentifier() { return new EmptyClassIdentifier(); }
        public virtual IAttributeIdentifier NewAttributeIdentifier(IClassIdentifier classIdentifier, string attributeName, IAttributeIdentifier referencedIdentifier)
        {
            return new AttributeIdentifier(classIdentifier, attributeName, referencedIdentifier);
        }
        public virtual IEmptyAttributeIdentifier NewEmptyAttributeIdentifier() { return new EmptyAttributeIdentifier(); }
        public virtual IObjectIdentifier NewObjectIdentifier(IClassIdentifier classIdentifier, string[] primaryAttributeNames, object[] primaryValues)
        {
            return new ObjectIdentifier(classIdentifier, primaryAttributeNames, primaryValues);
        }
        public virtual IDataExchangePackageIdentifier NewPackageIdentifier(string name) { return new PackageIdentifier(name); }
        /// <summary>
        /// The capacity is only the dictionary's starting size; the dictionary grows past it as
        /// entries are added.
        /// </summary>
        public virtual IClassIdentifierDictionary NewClassIdentifierDictionary(int capacity) { return new ClassIdentifierDictionary(capacity); }
        public virtual IAttributeIdentifierDictionary NewAttributeIdentifierDictionary(int capacity) { return new AttributeIdentifierDictionary(capacity); }
        public virtual IBaseAttribute NewBaseAttribute(IAttributeIdentifier identifier, object value, int groupId) { return new BaseAttribute(identifier, value, groupId); }
        public virtual IBaseAttributesList NewBaseAttributesList() { return new BaseAttributesList(); }
        /// <summary>
        /// Copies the identifier, value and group id into a new attribute. A later SetValue or
        /// AdjustGroupId on either one leaves the other as it was, though both start out referring
        /// to the same value object.
        /// </summary>
        public virtual IAdjustAttribute NewAjustAttribute(IBaseAttribute attribute) { return new AdjustAttribute(attribute.Identifier, attribute.Value, attribute.GroupId); }
        public virtual IPartialAdjustAttribute NewPartialAdjustAttribute(IAttributeIdentifier identifier, object value, int groupId) { return new PartialAdjustAttribute(identifier, value, groupId); }
        public virtual IAdjustAttributesList NewAdjustAttributesList() { return new AdjustAttributesList(); }
        public virtual IAdjustedAttribute NewAdjustedAttribute(IAttributeIdentifier identifier, object value, int groupId, bool highPriority) { return new AdjustedAttribute(identifier, value, groupId, highPriority); }
        public virtual IPartialAdjustedAttribute NewPartialAdjustedAttribute(IAttributeIdentifier identifier, object value, int groupId, bool highPriority) { return new PartialAdjustedAttribute(identifier, value, groupId, highPriority); }
        public virtual IAdjustedAttributesList NewAdjustedAttributesList() { return new AdjustedAttributesList(); }
    }

    /// <summary>
    /// Holds one factory in a static field, shared by every caller in the AppDomain; it starts as a
    /// plain PublicDataExchangeFactory.
    /// </summary>
    public static class PublicDataExchangeFactoryManager
    {
        private static PublicDataExchangeFactory factory = new PublicDataExchangeFactory();

        public static PublicDataExchangeFactory PublicDataExchangeFactory
        {
            get { return factory; }
            // Replacing the factory affects every later call but not objects already made. There
            // is no lock and no null check, so after setting null the getter returns null.
            set { factory = value; }
        }
    }
}
