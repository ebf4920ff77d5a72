/*
 * Ensures icon lookups for file-based objects carry an "Extension" parameter, taking it from the
 * UID's type when absent, then delegates to the base icon model.
 */
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.catjsystem.catjsyxmlapp;
using System.Collections;
using Microsoft.VisualJ.Runtime;

namespace com.quavanex.PPRNBregistry.services.implementation {
    public class PPRFileBasedIconModelImpl : PPRObjectIconModelImpl {
        public virtual string getIconName(CATSession iSession, PortalUID iUID, int iSize) {
            if (iUID == null) return null;
            java.util.Hashtable parameters = iUID.extractParameters();
            if (parameters == null || parameters.containsKey("Extension") == false) {
                // The UID is rebuilt from its string form so the added parameter does not change
                // the caller's UID; a UID that already has "Extension" is passed through as is.
                PortalUID clone = PortalUIDServices.convertToUID(iUID.ToString()); // To clone to not change iUID param
                clone.addParameter("Extension", iUID.getType());
                return base.getIconName(iSession, clone, iSize);
            }
            else
                return base.getIconName(iSession, iUID, iSize);
        }
    }
}
