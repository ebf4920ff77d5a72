using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.icon;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.services.implementation {
    public partial class PPRObjectIconModelImpl {
        /// <summary>
        /// The icon of the object's type (its "Extension" parameter when it has one) from the icon
        /// table, behind the icon prefix; the default icon when the file is not installed.
        /// </summary>
        public virtual string getIconName(CATSession iSession, PortalUID iUID, int iSize) {
            if (iUID == null) return null;
            java.util.Hashtable parameters = iUID.extractParameters();
            string type = (parameters != null && parameters.get("Extension") != null) ? (string)parameters.get("Extension") : iUID.getType();
            string name = IconsServices.getIconName(iSession, type);
            if (name != null && _objIconPrefix != null) name = _objIconPrefix + name;
            return checkIcon(iSession, name, iSize, IconsServices.DEFAULT_ICON);
        }
    }
}
