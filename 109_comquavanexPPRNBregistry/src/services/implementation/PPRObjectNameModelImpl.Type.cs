using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.services.implementation {
    public partial class PPRObjectNameModelImpl {
        /// <summary>The type of the object, "" when it has none.</summary>
        public virtual string getTypeName(CATSession iSession, PortalUID iPortalUID) {
            return (iPortalUID == null || iPortalUID.getType() == null) ? "" : iPortalUID.getType();
        }
    }
}
