/*
 * Represents one object of the wec adapter from its UID alone. Validity and ID come from the UID,
 * attribute definitions come from a new WECQueryResultModelImpl, and Name is the only attribute
 * with a value.
 */
namespace com.quavanex.PPRNBregistry.wec.adapter {
    using com.quavanex.catjsystem;
    using com.quavanex.PPRNBbase.interfaces;
    using com.quavanex.PPRNBbase.uid;

    /// <summary>An object of the "wec" adapter: its UID, its Name (nickname, else ID) and the attributes WECQueryResultModelImpl defines.</summary>
    public class WECObjectModelImpl : PPRObjectModelIF {
        private CATSession _session;
        private PortalUID _uid;

        public WECObjectModelImpl(CATSession iSession, PortalUID iUID) {
            _session = iSession;
            _uid = iUID;
        }

        /// <summary>
        /// An object is valid exactly when it has a UID.
        /// </summary>
        public virtual bool isObjectValid() { return _uid != null; }
        public virtual string getObjectID() { return _uid == null ? null : _uid.getID(); }
        public virtual PortalUID getPortalUID() { return _uid; }

        public virtual PPRAttributesDefinitionIF getAttributesDefinition(CATSession iSession, string iMask) {
            // The UID's environment and type select the definition, so this needs a UID.
            return new WECQueryResultModelImpl().getAttributesDefinition(iSession, _uid.getEnvironment(), _uid.getType(), iMask);
        }

        public virtual object getObjectAttributeInternalValue(string attributeName) {
            if (!"Name".Equals(attributeName) || _uid == null) return null;
            java.util.Hashtable p = _uid.extractParameters();
            // The Nickname parameter wins when present; otherwise the ID is the name. Any other
            // attribute is null.
            return p != null && p.get("Nickname") != null ? p.get("Nickname") : _uid.getID();
        }

        public virtual object getObjectAttributeValue(string attributeName) { return getObjectAttributeInternalValue(attributeName); }
        public virtual PPRTabRenderingIF getTabRendering(CATSession iSession) { return null; }
    }
}
