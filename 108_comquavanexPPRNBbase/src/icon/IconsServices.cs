using System;
using System.Linq;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.icon
{
    /// <summary>
    /// Define the services to obtain icons files, their location and URLs.  This class is a local version of CNext's common services.
    /// </summary>
    public partial class IconsServices
    {
        /// <summary>
        /// Serializes building the table, so concurrent first callers build it only once.
        /// </summary>
        private static readonly object _iconsLock = new object();


        /// <summary>
        /// Monitor to trace activity.
        /// </summary>
        private static catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBbase");

        /// <summary>
        /// The type used to specify the icon to return when no icon it found.
        /// </summary>
        public const string UNDEFINED_TYPE = "undefined";

        /// <summary>
        /// The name of default icon is not found.
        /// </summary>
        public const string DEFAULT_ICON = "Shortcut.gif";

        /// <summary>
        /// The name of default icon is not found.
        /// </summary>
        public const string DEFAULT_FILE_ICON = "icons/I_File_Unknown.gif";

        /// <summary>
        /// Global place where are stored the icons names.
        /// <ul>
        /// <li>The key: is the lower case type object.</li>
        /// <li>The value: is the icon name.</li>
        /// </ul>
        /// </summary>
        public static java.util.Hashtable _iconsTable = null;

        /// <summary>
        /// Is the global table of icons.  If required it loads the table from the XML data base.
        /// </summary>
        /// <param name="iSession">the session.</param>
        /// <returns></returns>
        private static java.util.Hashtable getIconsTable(CATSession iSession)
        {
            // Reads the field once into a local without locking, so a concurrent reload cannot
            // switch tables partway through a lookup. A null table takes the locked path.
            java.util.Hashtable tempIcons = _iconsTable;
            if (tempIcons == null) tempIcons = reloadIconsTable(iSession, false);
            return tempIcons;
        }

        /// <summary>
        /// Is the global table of icons and forces a reloaded from the XML data base.
        /// </summary>
        /// <param name="iSession">the session.</param>
        /// <param name="force">trigger to (re-)load the table from the XML data base.</param>
        /// <returns></returns>
        public static java.util.Hashtable reloadIconsTable(CATSession iSession, bool force)
        {
            lock (_iconsLock)
            {
                java.util.Hashtable tempIcons = _iconsTable;
                // The check is repeated under the lock, so a thread that waited does not rebuild a
                // table another thread just built, unless a reload is forced.
                if (tempIcons == null || force)
                {
                    tempIcons = new java.util.Hashtable();
                    // The new table is filled before it is published to _iconsTable, so readers
                    // never see a half-filled table.
                    initializeIconsList(iSession, tempIcons, null, true);
                    _iconsTable = tempIcons;
                }
                return tempIcons;
            }
        }

        /// <summary>
        /// Gets the icon name given a business' object type.  If the type is not found then the icon of the undefined type is returned.
        /// </summary>
        /// <param name="iSession">the session.</param>
        /// <param name="iType">a type of business object.</param>
        /// <returns> The name of the icon corresponding to the type, null if not found.</returns>
        public static string getIconName(CATSession iSession, string iType)
        {
            return getIconName(iSession, iType, UNDEFINED_TYPE);
        }

        /// <summary>
        /// Gets the icon name given a business' object type.  If the type is not found then the first icon name found
        /// whose type which is the default type is used to found the icon name, if this fails null is returned.
        /// </summary>
        /// <param name="iSession">the session.</param>
        /// <param name="iType">a type of business object.</param>
        /// <param name="iDefaultType">a successor type that is used to get an icon name if iType is not found.</param>
        /// <returns> The name of the icon corresponding to the type, null if not found.</returns>
        public static string getIconName(CATSession iSession, string iType, string iDefaultType)
        {
            java.util.Hashtable tableOfIcons = getIconsTable(iSession);
            // Keys are stored lower case, so the type is lowered before lookup. The default type
            // is used as given, so it must already be lower case to match.
            string iconName = iType != null ? (string)tableOfIcons.get(iType.ToLower()) : null;
            if (iconName == null && iDefaultType != null)
            {
                iconName = (string)tableOfIcons.get(iDefaultType);
            }
            return iconName;
        }

        /// <summary>
        /// Used by the tree adapter to cache the icon name for a type when the icon is resolved at run time using the adapter.
        /// Note that the vcode to resolve the icon code should be in a synchonized static block.
        /// </summary>
        /// <param name="iSession">the session.</param>
        /// <param name="iType">a type of business object.</param>
        /// <param name="iIconName">the name of the type.</param>
        /// <returns>the prvious definition of the iIconName, null if none were cached.</returns>
        public static string cacheIconName(CATSession iSession, string iType, string iIconName)
        {
            java.util.Hashtable tableOfIcons = getIconsTable(iSession);
            // The type is stored without lowering, so a mixed-case type put here is never found by
            // getIconName. The table is updated outside _iconsLock, and a forced reload discards
            // these cached entries.
            return (string)tableOfIcons.put(iType, iIconName);

        }

        /// <summary>
        /// loads the hashtable of which key the string representing the businessobject type
        /// in lower case and the value is the icon name.
        /// </summary>
        /// <param name="iSession">the current session.</param>
        /// <param name="iType2icon">filled by the defined types with their icon names.</param>
        /// <param name="iTypes">the list of types encountered.</param>
        /// <param name="iRootNode">the node to parse and extract the types and icons from.</param>
        private static void initializeIconsList(CATSession iSession, java.util.Hashtable iType2icon, java.util.Vector iTypes, com.quavanex.catjsystem.CATXMLNode iRootNode)
        {
            if (iType2icon != null && iRootNode != null)
            {
                java.util.Enumeration e = ((com.quavanex.catjsystem.catjsyxmlapp.CATXmlDefaultNode)iRootNode).getChildren();
                while (e.hasMoreElements())
                {
                    com.quavanex.catjsystem.CATXMLNode node = (com.quavanex.catjsystem.CATXMLNode)e.nextElement();
                    // Types are lowered on load; a node without a "types" attribute is stored
                    // under the empty-string key.
                    string type = node.getAttr("types", "").ToLower();
                    string iconName = node.getAttr("name", "");

                    // On duplicates the first entry wins and later ones are only traced.
                    if (iType2icon.containsKey(type))
                    {
                        if (_trace.isTracing(1))
                        {
                            _trace.traceText("IconsServices.initializeIconsList WARNING multiple entries for " + type + ":" +
                                             iType2icon.get(type) + "/" + iconName);
                        }
                    }
                    else
                    {
                        iType2icon.put(type, iconName);
                        if (iTypes != null)
                        {
                            iTypes.addElement(type);
                        }
                    }
                }
            }
        }

        public IconsServices()
        {
        }
    }
}
