/*
 * Icon model base that resolves icon names and checks that icon files exist under the installation
 * path, substituting a default when they do not.
 */
using System;
using System.IO;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using Microsoft.VisualJ.Runtime;

namespace com.quavanex.PPRNBregistry.services.implementation {
    public partial class PPRObjectIconModelImpl : PPRObjectIconModelIF {
        public string _objIconPrefix;

        public virtual void setObjectIconPrefix(string iPrefix) {
            _objIconPrefix = iPrefix;
        }
	    
        public virtual string getObjectStateBasedIconName(
            CATSession iSession,
            PortalUID iUID,
            int iSize) {
            return getIconName(iSession, iUID, iSize);
        }
	    
        /// <summary>
        /// Names starting with "$/" are tried in the size folder, then the plain icons folder, then
        /// replaced by iDefault; for SMALL_SIZE and "$/doc.png" the order is "icons/small/doc.png",
        /// "icons/doc.png", iDefault. Other names are kept if found below /resources/graphic/ in
        /// CATInstallPath, else iDefault is returned unchecked; a null name returns null.
        /// </summary>
        public static string checkIcon(
            CATSession iSession,
            string iIconName,
            int iSize,
            string iDefault) {
            string result = iIconName; 
            if (iIconName == null) return result;
            if(!iIconName.StartsWith("$/", StringComparison.Ordinal)) {
                //unspecified relative directory: "/resources/graphic" is used by default
                //for relative search
                String relativeHostPath = "/resources/graphic/"  + iIconName;    
                java.io.File iconFile = CATUtilities.searchFile(iSession.getEnv().getValue("CATInstallPath", null), relativeHostPath);
                if (iconFile == null) result = iDefault;
            }
            else {
                //specified relative directory
                String iconName = iIconName.Substring(1);
                // SMALL_SIZE selects the small icon folder; every other size selects the normal one.
                String iSizeString = (iSize == PPRObjectIconModelIF.SMALL_SIZE) ? "small" : "normal";
                String newIconPath = "icons/" + iSizeString + iconName;
                String damAlternative = "icons" + iconName;
                // The inner call resolves the fallback first, so the outer call returns the sized
                // path if it exists and otherwise whatever the inner call chose.
                result = checkIcon(iSession, newIconPath, iSize, checkIcon(iSession, damAlternative, iSize, iDefault));
            }
            return result;
        }
    }
}
