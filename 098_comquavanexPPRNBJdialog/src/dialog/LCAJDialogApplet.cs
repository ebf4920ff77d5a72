/*
 * Holds the settings for putting an applet in a dialog: archives, applet class, codebase, splash
 * image, NLS file, width and height, a session flag, multi-OS archives and a minimum JRE level. It
 * also keeps a table of named applet parameters and a list of NLS entry names. initFromXML fills
 * these from the node's Item children. An item named NLSEntries adds names to the NLS list, and
 * every other named item becomes a parameter, turned into a full URI first when it is flagged as a
 * URL. getExtensionClass derives the renderer class name from this class's name.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.PPRNBJdialog.dialog
{
    public class LCAJDialogApplet : com.quavanex.catjdialog.CATDialog
    {
        private string                    _archives;
        private string                    _appletClass;
        private string                    _codebase;
        private string                    _splashImage;
        private string                    _NLSFile;
        private string                    _width;
        private string                    _height;
        private bool                      _useSession;
        private string                    _multiOSArchives;
        private string                    _minJRELevel;
        /// <summary>
        /// Ordered names read from the NLSEntries item. Duplicates are kept.
        /// </summary>
        private java.util.Vector          _NLSElements;
        /// <summary>
        /// Parameter name to value. A later put with the same name replaces the earlier value.
        /// </summary>
        private java.util.Hashtable       _params;

        public LCAJDialogApplet(com.quavanex.catjdialog.CATDialog iDialog, string iName)
            : base(iDialog, iName)
        {
            // The only field given a default here. The other strings stay null until they are set.
            _splashImage = "file/resources/graphic/enovia_80.gif";
            _useSession  = false;
            _NLSElements = new java.util.Vector();
            _params      = new java.util.Hashtable();
        }

        /// <summary>
        /// Copies every entry of iParams into the table, overwriting entries that have the same
        /// key. iParams itself is left as it is.
        /// </summary>
        public virtual void addParams(java.util.Hashtable iParams)
        {
            java.util.Enumeration keys = iParams.keys();
            while (keys.hasMoreElements())
            {
                object key = keys.nextElement();
                _params.put(key, iParams.get(key));
            }
        }

        public virtual void addParam(string name, string value)
        {
            _params.put(name, value);
        }

        /// <summary>
        /// Returns the live table, so changes made by callers change this dialog's parameters.
        /// </summary>
        public virtual java.util.Hashtable getParams()
        {
            return _params;
        }

        public virtual string getArchives()
        {
            return _archives;
        }

        public virtual void setArchives(string iArchives)
        {
            _archives = iArchives;
        }

        public virtual string getAppletClass()
        {
            return _appletClass;
        }

        public virtual void setAppletClass(string iAppletClass)
        {
            _appletClass = iAppletClass;
        }

        public virtual string getCodeBase()
        {
            return _codebase;
        }

        public virtual void setCodeBase(string iCodeBase)
        {
            _codebase = iCodeBase;
        }

        /**
         * Returns the minimum level of the jRE version.
         * (default: null)
         *
         * @return minimum jRE level
         *
         * @see #setMinJRELevel(java.lang.String)
         * @see #getMultiOSArchives()
         */
        public virtual string getMinJRELevel()
        {
            return _minJRELevel;
        }

        /**
         * Set the minimum level of the jRE version.
         * (default : null)
         *
         * @param iMinJRELevel minimum jRE level
         *
         * @see #getMinJRELevel()
         * @see #getMultiOSArchives()
         */
        public virtual void setMinJRELevel(string iMinJRELevel)
        {
            _minJRELevel = iMinJRELevel;
        }

        public virtual string getSplashImage()
        {
            return _splashImage;
        }

        public virtual void setSplashImage(string iSplashImage)
        {
            _splashImage = iSplashImage;
        }

        public virtual string getNLSFile()
        {
            return _NLSFile;
        }

        public virtual void setNLSFile(string iNLSFile)
        {
            _NLSFile = iNLSFile;
        }

        public virtual string getWidth()
        {
            return _width;
        }

        public virtual void setWidth(string iWidth)
        {
            _width = iWidth;
        }

        public virtual string getHeight()
        {
            return _height;
        }

        public virtual void setHeight(string iHeight)
        {
            _height = iHeight;
        }

        public virtual bool getUseSession()
        {
            return _useSession;
        }

        public virtual void setUseSession(bool iUseSession)
        {
            _useSession = iUseSession;
        }

        /// <summary>
        /// Returns the live vector, not a copy.
        /// </summary>
        public virtual java.util.Vector getNLSElements()
        {
            return _NLSElements;
        }

        /**
         * Returns the link to a Multi-jRE applets.
         * (default: null)
         *
         * @return multi-jRE applets archives links.
         *
         * @see #setMultiOSArchives(java.lang.String)
         */
        public virtual string getMultiOSArchives()
        {
            return _multiOSArchives;
        }

        /**
         * Set the link to a Multi-jRE applets.
         * (default : null)
         *
         * @param iMultiOSArchives multi-jRE applets archives links
         *
         * @see #getMultiOSArchives()
         */
        public virtual void setMultiOSArchives(string iMultiOSArchives)
        {
            _multiOSArchives = iMultiOSArchives;
        }

        /// <summary>
        /// Casts the node and its children to CATXmlDefaultNode, so other node types fail here.
        /// Only children whose tag is "Item", in any case, are read. Items without a Name are
        /// skipped.
        /// </summary>
        public virtual void initFromXML(CATXMLNode iNode)
        {
            java.util.Enumeration nodesList = ((CATXmlDefaultNode)iNode).getChildren();
            while (nodesList.hasMoreElements())
            {
                CATXMLNode child = (CATXMLNode)nodesList.nextElement();

                if (string.Equals(((CATXmlDefaultNode)child).getTag(), "Item", System.StringComparison.OrdinalIgnoreCase))
                {
                    string name = child.getAttr("Name", null);
                    string value = child.getAttr("Value", "");
                    if (name != null)
                    {
                        // For NLSEntries, each child's Name is added in document order. The child
                        // tags are not checked, and the item's own Value is ignored.
                        if (string.Equals(name, "NLSEntries", System.StringComparison.OrdinalIgnoreCase))
                        {
                            java.util.Enumeration nlsNodesList = ((CATXmlDefaultNode)child).getChildren();
                            while (nlsNodesList.hasMoreElements())
                            {
                                CATXMLNode child1 = (CATXMLNode)nlsNodesList.nextElement();
                                string name1 = child1.getAttr("Name", null);
                                if (name1 != null)
                                {
                                    _NLSElements.addElement(name1);
                                }
                            }
                        }
                        else
                        {
                            // A URL value loses one leading slash and is then prefixed with the
                            // session's servlet URI. For example, "/img/a.gif" becomes that URI
                            // followed by "img/a.gif". Only one slash is removed.
                            if (string.Equals(child.getAttr("isURL", "false"), "true", System.StringComparison.OrdinalIgnoreCase))
                            {
                                if (value.StartsWith("/", System.StringComparison.Ordinal))
                                    value = value.Substring(1);

                                value = CATServletManager.getURI(getSession(), "") + value;
                            }
                            // Items read later replace earlier items that have the same name.
                            addParam(name, value);
                        }
                    }
                }
            }
        }

        public override string getExtensionClass(string iClass, string iExtension)
        {
            // Inserts the extension as a package and appends it as a suffix. For example,
            // "com.quavanex.PPRNBJdialog.dialog.LCAJDialogApplet" with "html" gives
            // "com.quavanex.PPRNBJdialog.dialog.html.LCAJDialogApplet_html". With no dot,
            // LastIndexOf gives -1, so the result is "html.Name_html".
            return iClass.Substring(0, iClass.LastIndexOf('.') + 1) + iExtension + "." + iClass.Substring(iClass.LastIndexOf('.') + 1) + "_" + iExtension;
        }
    }
}
