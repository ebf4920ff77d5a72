/*
 * Works out which file extensions a viewer accepts. They come from an XML list of mime types or,
 * only when there is no such XML, from the type bitmasks of the viewer formats.
 * isSupportedExtension tests one extension against that list.
 */
namespace com.quavanex.PPRNBregistry.services.viewer {
    using java.util;
    using com.quavanex.catjsystem;

    public partial class PPRViewerServices {
        /// <summary>
        /// The extensions (upper case) a viewer takes: the MimeType values of the XML kept under
        /// "MimeTypes" in the settings repository iSettingName, else of iDefaultXml, else the formats
        /// of ViewerFormatSupport whose Type has a bit of iTypeMask.
        /// </summary>
        public static Vector getListOfSupportedExtensions(CATSession iSession, string iSettingName, string iDefaultXml, int iTypeMask) {
            Vector list = new Vector();
            string xml = new CATSetting(iSession.getEnv(), false).getString(iSettingName, "MimeTypes", iDefaultXml);
            // Any XML, whether from the setting or the default, decides the result on its own,
            // even when it lists nothing.
            if (xml != null) {
                CATXMLNode root = CATXMLNode.createNode(new java.io.StringReader(xml));
                for (Enumeration e = root == null ? new Vector().elements() : root.getChildren(); e.hasMoreElements(); ) {
                    string value = ((CATXMLNode)e.nextElement()).getAttr("value", null);
                    // Values are upper-cased before the duplicate check, so pdf and PDF yield a
                    // single entry, PDF.
                    if (value != null && !list.contains(value.ToUpper())) list.addElement(value.ToUpper());
                }
                return list;
            }
            Properties formats = getViewerFormats(iSession);
            for (Enumeration e = formats == null ? new Vector().elements() : formats.keys(); e.hasMoreElements(); ) {
                string key = (string)e.nextElement();
                if (!key.EndsWith(".Type")) continue;
                int type;
                // Values that do not parse as integers are skipped. A Type of 6 passes with mask 2
                // (6 & 2 = 2) and fails with mask 1 (6 & 1 = 0).
                if (int.TryParse(formats.getProperty(key), out type) && (type & iTypeMask) != 0) {
                    // Dropping five characters removes the .Type suffix, so jpg.Type gives JPG.
                    string ext = key.Substring(0, key.Length - 5).ToUpper();
                    if (!list.contains(ext)) list.addElement(ext);
                }
            }
            return list;
        }

        public static bool isSupportedExtension(CATSession iSession, string iSettingName, string iDefaultXml, int iTypeMask, string iExtension) {
            // Both sides are upper-cased, so the test ignores case; the whole list is rebuilt on
            // every call.
            return iExtension != null && getListOfSupportedExtensions(iSession, iSettingName, iDefaultXml, iTypeMask).contains(iExtension.ToUpper());
        }
    }
}
