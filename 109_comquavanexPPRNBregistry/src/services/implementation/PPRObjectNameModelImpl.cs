/*
 * Builds a display name for an object from its PortalUID, preferring a nickname parameter and
 * otherwise the last segment of its ID.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.server;

namespace com.quavanex.PPRNBregistry.services.implementation {
    public partial class PPRObjectNameModelImpl : PPRObjectNameModelIF {
        public virtual string getObjectName(CATSession iSession, PortalUID iPortalUID) {
            // id null => Not an instance => call getTypeName
            if (iPortalUID == null) return ""; 
            // A UID with a null or empty ID names a type rather than an instance, so the type name
            // is returned instead.
            if ((iPortalUID.getID() == null) || (iPortalUID.getID().Length == 0)) return getTypeName(iSession, iPortalUID);
            String name = null;
            java.util.Hashtable parameters = iPortalUID.extractParameters();
            // When any parameters exist, only the three nickname spellings are tried with no ID
            // fallback, so a UID whose parameters lack all of them gets an empty name.
            if ((parameters != null) && (parameters.size() > 0)) {
                name = (String) parameters.get("Nickname");
                if (name == null)
                    name = (String) parameters.get("nickname");
                if (name == null) 
                    name = (String) parameters.get("NickName");
            }
            else {
                // <!> Nickname may not be set in the parameters
                // Extract the iPortalUID.getID() after the last '/' if any
                String iPortalUIDId = iPortalUID.getID();
                int slashIndex = iPortalUIDId.LastIndexOf('/');
                // For ID "lib/parts/bolt" the name is "bolt"; an ID without a slash leaves name
                // null and the method returns an empty string.
                if (slashIndex > -1) name = iPortalUIDId.Substring(slashIndex + 1);
            }
            return name == null ? "" : name;
        }
    }
}
