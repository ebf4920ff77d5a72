using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.icon
{
    public partial class IconsServices
    {
        /// <summary>
        /// Fills the table from the administrator's table (setting IconsMTSettings.Icons, an XML element
        /// whose children carry "types" and "name") when iWithSettings, then from the delivered
        /// tables &lt;CATInstallPath&gt;/resources/pprregistry/icons/*.XMLIcons; the first entry of a type wins.
        /// </summary>
        public static void initializeIconsList(CATSession iSession, java.util.Hashtable iType2icon, java.util.Vector iTypes, bool iWithSettings)
        {
            if (iSession == null)
                return;
            if (iWithSettings)
            {
                string xml = new CATSetting(iSession.getEnv(), false).getString("IconsMTSettings", "Icons", null);
                if (xml != null)
                    initializeIconsList(iSession, iType2icon, iTypes, CATXMLNode.createNode(new java.io.StringReader(xml)));
            }
            java.io.File[] files = CATUtilities.searchFiles(iSession.getEnv().getValue("CATInstallPath", null), "resources/pprregistry/icons", ".XMLIcons");
            for (int i = 0; i < files.Length; i++)
                initializeIconsList(iSession, iType2icon, iTypes, CATXMLNode.createNode(files[i]));
        }
    }
}
