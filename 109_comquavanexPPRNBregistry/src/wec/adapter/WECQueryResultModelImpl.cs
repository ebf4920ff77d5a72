/*
 * Describes the attributes that can be queried and fetches single objects through the
 * PPRQueryResultModelIF interface. getAttributesDefinition builds a list of attribute definitions
 * and gets each display name from getAttributeNLSName. That method reads the session's message
 * catalog and falls back to the raw attribute name. getObject turns a portal UID string into a
 * PortalUID and wraps it, with the session, in a new WECObjectModelImpl.
 */
namespace com.quavanex.PPRNBregistry.wec.adapter {
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.lang;

    /// <JAVAINTERFACE>
    /// <IMPLEMENTS>com.quavanex.PPRNBbase.interfaces.PPRQueryResultModelIF</IMPLEMENTS>
    /// </JAVAINTERFACE>

    [JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/PPRQueryResultModelIF;")]
    public class WECQueryResultModelImpl : com.quavanex.PPRNBbase.interfaces.PPRQueryResultModelIF {
        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        public virtual com.quavanex.PPRNBbase.interfaces.PPRAttributesDefinitionIF getAttributesDefinition(com.quavanex.catjsystem.CATSession iSession, string iEnvironment, string iType, string iMask) {
            WECQueryResultModelImpl _this = this;
            com.quavanex.catjsystem.CATMessageCatalog msgCatalog;
            com.quavanex.PPRNBbase.interfaces.implementation.PPRAttributesDefinition attributesDefinition;
            com.quavanex.PPRNBbase.interfaces.implementation.PPRAttributeDefinition attributeDefinition;
            string[] sArray;
            // iSession must not be null, since its message catalog supplies every attribute's
            // display name.
            msgCatalog = iSession.getMessageCatalog();
            attributesDefinition = new com.quavanex.PPRNBbase.interfaces.implementation.PPRAttributesDefinition(2);
            // Name is always the first entry, whatever the mask; iEnvironment and iType are not
            // read here.
            attributeDefinition = new com.quavanex.PPRNBbase.interfaces.implementation.PPRAttributeDefinition(_this.getAttributeNLSName(msgCatalog, "Name"), 0);
            sArray = new string[1];
            sArray[0] = "=";
            // Name accepts only the equality operator, and Description is given no operators at
            // all.
            attributeDefinition.setOperators(new com.quavanex.PPRNBbase.interfaces.implementation.PPRNLSStringArray(sArray));
            attributesDefinition.add(attributeDefinition);
            // The mask check is an exact, case-sensitive match: "READ" yields two attributes
            // (Name, then Description), while "read" or any other mask yields only Name.
            if (StringImpl.equals("READ", iMask)) {
                attributeDefinition = new com.quavanex.PPRNBbase.interfaces.implementation.PPRAttributeDefinition(_this.getAttributeNLSName(msgCatalog, "Description"), 0);
                attributesDefinition.add(attributeDefinition);
            }
            return attributesDefinition;
        }

        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        public virtual int getQueryObjectsCount(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.query.PPRCriteria criteria) {
            return 0;
        }

        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        public virtual com.quavanex.PPRNBbase.interfaces.PPRQueryObjectsIF getQueryObjects(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.query.PPRCriteria criteria, int startRange, int endRange) {
            return null;
        }

        [JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
        public virtual com.quavanex.PPRNBbase.interfaces.PPRObjectModelIF getObject(com.quavanex.catjsystem.CATSession iSession, string iPortalUID) {
            com.quavanex.PPRNBbase.uid.PortalUID portalUID;
            // Each call parses the string again and builds a fresh object model; nothing is cached
            // between calls.
            portalUID = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(iPortalUID);
            return new WECObjectModelImpl(iSession, portalUID);
        }

        private com.quavanex.PPRNBbase.interfaces.implementation.PPRNLSString getAttributeNLSName(com.quavanex.catjsystem.CATMessageCatalog msgCatalog, string attribute) {
            string s;
            // For attribute "Description", the key looked up in catalog "PPRAccess_WEC" is
            // "attribute.Description".
            s = msgCatalog.get("PPRAccess_WEC", new StringBuffer().append("attribute.").append(attribute).ToString());
            // With no catalog entry, the display name falls back to the attribute key itself.
            if (s == null) s = attribute;
            // The result carries both the untranslated key and the display text.
            return new com.quavanex.PPRNBbase.interfaces.implementation.PPRNLSString(attribute, s);
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
