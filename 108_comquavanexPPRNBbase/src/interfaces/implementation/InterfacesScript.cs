using System;
using System.Linq;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBbase.interfaces.implementation
{
    /// <summary>
    /// Default document handler: every method returns a fixed answer, so a portal using it gets no
    /// URL and no stream for any document.
    /// </summary>
    public class PPRDocumentFileOpen : PPRDocumentFileOpenIF
    {
        /// <summary>
        /// Static and not assigned anywhere in this class, so it must be set before getDocumentURL
        /// or getDocumentStream is called, or the isTracing check throws.
        /// </summary>
        public static catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBbase");

        public PPRDocumentFileOpen()
        {

        }

        /// <summary>
        /// Always true, whatever the session or identifier, so callers take the URL path rather
        /// than the stream path.
        /// </summary>
        public virtual bool useURL(CATSession iSession, uid.PortalUID iUid)
        {
            return true;
        }

        /// <summary>
        /// Returns null for every identifier; the trace line is the only side effect.
        /// </summary>
        public virtual string getDocumentURL(CATSession iSession, uid.PortalUID iUid)
        {
            if (_trace.isTracing(1))
            {
                _trace.traceText("PPRDocumentFileOpen.getDocumentURL(" + iUid + ")");
            }
            return null;
        }

        /// <summary>
        /// Returns null whatever the MIME type; callers must treat a null stream as "no content"
        /// and not as an empty array.
        /// </summary>
        public virtual sbyte[] getDocumentStream(CATSession iSession, uid.PortalUID iUid, string iMimeType)
        {
            if (_trace.isTracing(1))
            {
                _trace.traceText("PPRDocumentFileOpen.getDocumentStream(" + iUid + ")");
            }
            return null;
        }
    }


    /// <summary>
    /// Default command factory: it supports no widget and supplies no command.
    /// </summary>
    public class PPRFactoryCommand : PPRFactoryCommandIF
    {
        /// <summary>
        /// Static and not assigned anywhere in this class, so it must be set before either method
        /// runs, or the tracing check dereferences null.
        /// </summary>
        public static catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBbase");

        public PPRFactoryCommand()
        {
        }

        /// <summary>
        /// Returns null for every widget, adapter, environment and type combination.
        /// </summary>
        public virtual string getCommand(CATSession iSession, string iWidgetId, string iAdapter, string iEnvironment, string iType)
        {
            if (_trace.isTracing(1))
            {
                _trace.traceText("PPRFactoryCommand.getCommand(" + iWidgetId + "," + iAdapter + "," + iEnvironment + "," + iType + ")");
            }
            return null;
        }

        /// <summary>
        /// Returns false for every combination, which is consistent with getCommand never supplying
        /// a command.
        /// </summary>
        public virtual bool isWidgetSupported(CATSession iSession, string iWidgetId, string iAdapter, string iEnvironment, string iType)
        {
            if (_trace.isTracing(1))
            {
                _trace.traceText("PPRFactoryCommand.isWidgetSupported(" + iWidgetId + "," + iAdapter + "," + iEnvironment + "," + iType + ")");
            }
            return false;
        }
    }


    /// <summary>
    /// A tree node of the document graph: the node's own identifier, the link to its parent, a
    /// display label and icon, and a flag for whether it can be expanded.
    /// </summary>
    public class PPRGraphNode : PPRGraphNodeIF
    {

        private uid.PortalUID _uid;

        private uid.PortalUID _fatherLink;

        private bool flag_children;

        private string _label;

        private string _icon;

        /// <summary>
        /// The label starts null so that getLabel falls back to the identifier's parameters. The
        /// icon starts at the default document tree icon until setIcon replaces it.
        /// </summary>
        public PPRGraphNode(uid.PortalUID uid, uid.PortalUID fatherLink)
        {
            flag_children = false;
            _label = null;
            _icon = "Tree/I_PPRTree_Document";
            _uid = uid;
            _fatherLink = fatherLink;
        }

        public virtual uid.PortalUID getUID()
        {
            return _uid;
        }

        /// <summary>
        /// Only the node identifier can be replaced; the parent link is fixed at construction.
        /// </summary>
        public virtual void setUID(uid.PortalUID portalUID)
        {
            _uid = portalUID;
        }

        public virtual uid.PortalUID getFatherLinkUID()
        {
            return _fatherLink;
        }

        public virtual void setIcon(string icon)
        {
            _icon = icon;
        }

        public virtual string getIcon()
        {
            return _icon;
        }

        public virtual void setLabel(string label)
        {
            _label = label;
        }

        /// <summary>
        /// Order of preference: an explicit label, then the "Nickname" parameter of the identifier,
        /// then the literal "isNull". The result is never null unless setLabel stored null and no
        /// nickname exists.
        /// </summary>
        public virtual string getLabel()
        {
            if (_label == null)
            {
                if (_uid != null)
                {
                    java.util.Hashtable hashtable = _uid.extractParameters();
                    if (hashtable != null)
                    {
                        // The cast assumes the "Nickname" value is a string; any other stored type
                        // throws InvalidCastException.
                        string text = ((string)hashtable.get("Nickname"));
                        if (text != null)
                        {
                            return text;
                        }
                    }
                }
                // Reached when the identifier is null, it has no parameter table, or the table has
                // no nickname. Setting a label later bypasses this fallback.
                return "isNull";
            }
            return _label;
        }

        /// <summary>
        /// Only records what the caller says; nothing here checks for real children.
        /// </summary>
        public virtual void setHasChildren(bool flag)
        {
            flag_children = flag;
        }

        public virtual bool hasChildren()
        {
            return flag_children;
        }
    }


    /// <summary>
    /// Class encapsulating a name (internal name) and its NLSed value for a
    /// given session.
    /// </summary>
    /// <remarks>
    /// <p>An NLS string is typically defined by an internal name
    /// (an implementation name, never translated: an element of an enumeration for
    /// example) and a message catalog name.
    /// </p>
    /// </remarks>	
    /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>
    /// <seealso cref="PPRNLSString" > PPRNLSString</seealso>
    /// <seealso cref="PPRNLSStringArray" > PPRNLSStringArray</seealso>
    /// <seealso cref="PPRNLSStringArrayIF" > PPRNLSStringArrayIF</seealso>
    public class PPRMsgString : PPRNLSStringIF
    {

        /// <summary>
        /// Internal name.
        /// </summary>
        private string _internalName;

        /// <summary>
        /// Name of the message catalog.  this informaiton is used to retrieve the NLSed string pointed by getNLSName.
        /// </summary>

        private string _msgCatalog;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iInternalName">the internal name.</param>
        /// <param name="iMsgCatalog">Name of the message catalog.</param>
        public PPRMsgString(string iInternalName, string iMsgCatalog)
        {
            _internalName = null;
            _msgCatalog = null;
            // string.Intern throws ArgumentNullException on null, so both arguments must be
            // non-null. Interning makes equal names share one instance, and the null check in
            // getNLSName can never succeed for objects built here.
            _internalName = string.Intern(iInternalName);
            _msgCatalog = string.Intern(iMsgCatalog);
        }

        /// <summary>
        /// Returns the name of the string the service deals with, for example,
        /// the internal name of an LOV entry.
        /// </summary>
        /// <returns> The internal name.</returns>
        public virtual string getInternalName()
        {
            return _internalName;
        }

        /// <summary>
        /// Returns the NLSed name of the string for a given session.
        /// </summary>
        /// <param name="iSession">the session providing the NLS info for the language considered.</param>
        /// <returns> The NLS name, <tt>null</tt> if it could not be obtained.</returns>
        /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>
        public virtual string getNLSName(CATSession iSession)
        {
            if (_msgCatalog != null)
            {
                // The catalog is looked up from the session each call, so the same object gives a
                // different language per session. iSession must be non-null. The catalog result is
                // returned as is, so this can be null even though the internal name exists.
                return iSession.getMessageCatalog().get(_msgCatalog, _internalName);
            }
            return _internalName;
        }


        /// <summary>
        /// Convenience method to convert a table of internal pox names to equivalent 
        /// PPRMsgString.
        /// </summary>
        /// <param name="iInternalNames">the array of internal names whose NLS is needed.</param>
        /// <param name="iMsgCatalog">Name of the message catalog.</param>
        /// <returns> The PPR message string table.
        /// Note that the mapping iInternalNames and result is one to one:
        /// result[i] = new PPRMsgString(iInternalNames[i], iMsgCatalog)</returns>
        public static PPRMsgString[] convertToMsgString(string[] iInternalNames, string iMsgCatalog)
        {
            // Wraps the single catalog in a one-element array, which the array overload treats as
            // "same catalog for all names".
            string[] arrayOfCatalogs = new string[1];
            arrayOfCatalogs[0] = iMsgCatalog;
            return convertToMsgString(iInternalNames, arrayOfCatalogs);
        }


        /// <summary>
        /// Convenience method to convert a table of internal pox names to equivalent 
        /// PPRMsgString.
        /// </summary>
        /// <param name="iInternalNames">the array of internal names whose NLS is needed.</param>
        /// <param name="iMsgCatalog">the array of message catalogs.  iMessageCatalog.length must be the same
        ///                           length as iInternalNames.length or 1. If it is 1 then the same catalog
        ///                           will be applied to all the internal names.</param>
        /// <returns> The PPR message string table</returns>
        public static PPRMsgString[] convertToMsgString(string[] iInternalNames, string[] iMsgCatalog)
        {
            // Either argument being null gives null and not an empty array. An empty
            // iInternalNames gives an empty array.
            PPRMsgString[] result = null;
            if (iInternalNames != null && iMsgCatalog != null)
            {
                result = new PPRMsgString[iInternalNames.Length];
                bool hasSingleCat = false;
                // A length of exactly 1 applies the single catalog to every name. Example: names
                // {"A","B","C"} with catalogs {"Cat"} gives [A,Cat], [B,Cat], [C,Cat].
                if (iMsgCatalog.Length == 1)
                {
                    hasSingleCat = true;
                }
                for (int i = 0; i < iInternalNames.Length; i++)
                {
                    string catalog = null;
                    if (hasSingleCat)
                    {
                        catalog = iMsgCatalog[0];
                    }
                    else
                    {
                        // When the catalog array is shorter than the names and longer than 1, the
                        // internal name itself is used as the catalog name. Example: names
                        // {"A","B","C"} with catalogs {"X","Y"} gives [A,X], [B,Y], [C,C].
                        catalog = iMsgCatalog.Length <= i ? iInternalNames[i] : iMsgCatalog[i];
                    }
                    // A null entry in either array reaches string.Intern in the constructor and
                    // throws.
                    result[i] = new PPRMsgString(iInternalNames[i], catalog);
                }
            }
            return result;
        }


        public override string ToString()
        {
            return "[" + _internalName + "," + _msgCatalog + "]";
        }
    }



    /// <summary>
    /// Class encapsulating a name (internal name) and its NLSed value for a
    /// given session.
    /// </summary>
    /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>	
    /// <seealso cref="PPRMsgString" > PPRMsgString</seealso>
    /// <seealso cref="PPRNLSStringArray" > PPRNLSStringArray</seealso>
    public class PPRMsgStringArray : PPRNLSStringArrayBase, PPRNLSStringArrayIF
    {

        /// <summary>
        /// table of NLS Strings.
        /// </summary>
        private PPRNLSStringIF[] _nlsString;

        /// <summary>
        /// Constructor based on a single NLSString.
        /// </summary>
        /// <param name="iNLSString">single NLS string.</param>
        public PPRMsgStringArray(PPRNLSStringIF iNLSString)
        {
            // The single string is wrapped in a one-element array, so getNameCount is 1 even when
            // iNLSString is null. Index access then dereferences null.
            _nlsString = null;

            _nlsString = new PPRNLSStringIF[1];
            _nlsString[0] = iNLSString;
        }

        /// <summary>
        /// Constructor based on an array of NLSStrings.
        /// </summary>
        /// <param name="iNLSString">array of NLS strings.</param>
        public PPRMsgStringArray(PPRNLSStringIF[] iNLSString)
        {
            _nlsString = null;

            // The caller's array is kept by reference, so later changes to it show through this
            // object. A null array gives a count of 0.
            _nlsString = iNLSString;
        }


        /// <summary>
        /// Returns the number of names considered.  This size remains constant.
        /// </summary>
        /// <returns> The number of names contained in the array.</returns>
        public override int getNameCount()
        {
            return _nlsString != null ? _nlsString.Length : 0;
        }


        /// <summary>
        /// Returns the name of the string contained at position iIndex, for example,
        /// the internal name of an LOV entry.
        /// </summary>
        /// <param name="iIndex">the index to consider.</param>
        /// <returns> The internal name at iIndex position.</returns>
        public override string getInternalName(int iIndex)
        {
            // Out-of-range or negative indexes return null instead of throwing. A null element
            // inside the array still throws.
            return _nlsString != null && iIndex >= 0 && iIndex < _nlsString.Length ? _nlsString[iIndex].getInternalName() : null;
        }


        /// <summary>
        /// Returns the NLSed name of a string contained at position iIndex for
        /// a given session.
        /// </summary>
        /// <param name="iSession">the session providing the NLS info for the language considered.</param>
        /// <param name="iIndex">the index to consider.</param>
        /// <returns> The NLS name if found, null otherwise.</returns>
        /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>
        public override string getNLSName(CATSession iSession, int iIndex)
        {
            // Delegates the language lookup to the element, so the result depends on which
            // PPRNLSStringIF implementation is stored.
            return _nlsString != null && iIndex >= 0 && iIndex < _nlsString.Length ? _nlsString[iIndex].getNLSName(iSession) : null;
        }
    }

    /// <summary>
    /// Class encapsulating a name (internal name) and its NLSed value for a
    /// given session.
    /// </summary>
    /// <remarks>
    /// <p>An NLS string is typically defined by an internal name
    /// (an implementation name, never translated: an element of an enumeration for
    /// example) and an NLSed name (translated for a given language).
    ///</p>
    /// </remarks>
    /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>
    /// <seealso cref="PPRNLSStringArray" > PPRNLSStringArray</seealso>
    /// <seealso cref="PPRNLSStringArrayIF" > PPRNLSStringArrayIF</seealso>
    public class PPRNLSString : PPRNLSStringIF
    {

        /// <summary>
        /// Internal name.
        /// </summary>
        private string _internalName;

        /// <summary>
        /// NLS name.
        /// </summary>
        private string _externalName;

        /// <summary>
        /// Constructor based on the internal name.  The NLS name will not be set and using
        /// getNLSName() will just return the internal name. Any class using this constructor
        /// is responsible of the NLS.
        /// </summary>
        /// <param name="internalName">name having no NLS.</param>
        public PPRNLSString(string internalName)
        {
            _internalName = null;
            _externalName = null;

            _internalName = internalName;
            // With no NLS name given, the external name aliases the internal one, so getNLSName
            // returns the internal name for every session.
            _externalName = _internalName;
        }

        /// <summary>
        /// Constructor based on the both names.
        /// </summary>
        /// <param name="internalName">name having no NLS.</param>
        /// <param name="externalName">externalName the NLS name.</param>
        public PPRNLSString(string internalName, string externalName)
        {
            _internalName = null;
            _externalName = null;

            _internalName = internalName;
            // A null external name also falls back to the internal name, so getNLSName returns
            // null only when the internal name is null.
            _externalName = externalName == null ? internalName : externalName;
        }

        /// <summary>
        /// Returns the name of the string the service deals with, for example,
        /// the internal name of an LOV entry.
        /// </summary>
        /// <returns> The internal name.</returns>
        public virtual string getInternalName()
        {
            return _internalName;
        }

        /// <summary>
        /// Returns the NLSed name of the string for a given session.
        /// </summary>
        /// <param name="iSession">the session providing the NLS info for the language considered.</param>
        /// <returns> The NLS name, <tt>null</tt> if it could not be obtained.</returns>
        /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>
        public virtual string getNLSName(CATSession iSession)
        {
            // The session is ignored: this value was fixed at construction and does not vary by
            // language.
            return _externalName;
        }


        /// <summary>
        /// Convenience method to convert a table of internal names to equivalent 
        /// PPRNLSString with the same names in NLS.
        /// </summary>
        /// <param name="internalNames">the array of internal names whose NLS is needed.</param>
        /// <returns> The PPRNLS string table.
        /// Note that the mapping internalNames and result is one to one:
        /// result[i] = new PPRNLSString(internalNames[i], internalNames[i])
        /// </returns>
        public static PPRNLSStringIF[] convertToNLSString(string[] internalNames)
        {
            // A null NLS array makes every entry use its internal name as its NLS name.
            return convertToNLSString(internalNames, null);
        }


        /// <summary>
        /// Convenience method to convert the table of internal names to equivalent 
        /// PPRNLSString.
        /// </summary>
        /// <param name="internalNames">the array of internal names whose NLS is needed.</param>
        /// <param name="nlsNames">the corresponding array of NLS names whose length must the same as
        /// that of internalNames.</param>
        /// <returns> The PPR message string table.
        /// Note that the mapping internalNames/nlsNames and result is one to one:
        /// result[i] = new PPRNLSString(internalNames[i], nlsNames[i] == null ? internalNames[i] : nlsNames[i])
        /// </returns>
        public static PPRNLSStringIF[] convertToNLSString(string[] internalNames, string[] nlsNames)
        {
            // A null internalNames gives null; a null nlsNames does not.
            PPRNLSStringIF[] result = null;
            if (internalNames != null)
            {
                bool hasNLSNames = nlsNames != null;
                result = new PPRNLSString[internalNames.Length];
                string nlsName = null;
                for (int i = 0; i < internalNames.Length; i++)
                {
                    // Names beyond the end of nlsNames fall back to the internal name. Example:
                    // internal {"a","b"} with nls {"A"} gives [a,A], [b,b]. A null element inside
                    // nlsNames also falls back, through the constructor.
                    nlsName = !hasNLSNames || nlsNames.Length <= i ? internalNames[i] : nlsNames[i];
                    result[i] = new PPRNLSString(internalNames[i], nlsName);
                }
            }
            return result;
        }

        /// <summary>
        /// Get a readable string description of this object, closed to human reading.
        /// </summary>
        /// <returns>the readable string.</returns>
        public override string ToString()
        {
            return "[" + _internalName + "," + _externalName + "]";
        }
    }




    /// <summary>
    /// Class encapsulating a name (internal name) and its NLSed value for a
    /// given session.
    /// </summary>
    /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>
    /// <seealso cref="PPRNLSString" > PPRNLSString</seealso>
    /// <seealso cref="PPRNLSStringArrayIF" > PPRNLSStringArrayIF</seealso>
    public class PPRNLSStringArray : PPRNLSStringArrayBase, PPRNLSStringArrayIF
    {

        /// <summary>
        /// table of internal names (never NLSed).
        /// </summary>
        private string[] _internalNames;

        /// <summary>
        /// table of NLS names or names in the default message catalog if _msgCatalogLookUp is true.
        /// </summary>
        private string[] _externalNames;

        /// <summary>
        /// Trigger to determine if the lookup should take place against a message catalog or
        /// against a simple table of NLS names.
        /// </summary>
        private bool _msgCatalogLookUp;

        /// <summary>
        /// Builds an object with only the list of internal names.The nls name is set to 
        /// the same value. Any class using this constructor is responsible of the NLS.
        /// </summary>
        /// <param name="internalNames">the array of internal names.</param>
        public PPRNLSStringArray(string[] internalNames)
        {
            _internalNames = null;
            _externalNames = null;
            _msgCatalogLookUp = false;

            _internalNames = internalNames;
            // Both fields reference the caller's array, so internal and external names are the
            // same objects and change together if the caller edits it.
            _externalNames = _internalNames;
        }

        /// <summary>
        /// Builds an object with only the list of internal names.
        /// </summary>
        /// <param name="internalNames">the vector of internal names.</param>
        public PPRNLSStringArray(java.util.Vector internalNames)
        {
            _internalNames = null;
            _externalNames = null;
            _msgCatalogLookUp = false;

            // With a null vector both arrays stay null and the count is 0.
            if (internalNames != null)
            {
                _internalNames = new string[internalNames.size()];
                // copyInto throws if the vector holds anything other than strings, since the
                // target is a string array.
                internalNames.copyInto(_internalNames);
                _externalNames = _internalNames;
            }
        }

        /// <summary>
        /// Constructor based on the two arrays.  The number of names must be the same in both.
        /// </summary>
        /// <param name="internalNames">the array of internal names.</param>
        /// <param name="externalNames">the array of NLS names.</param>
        public PPRNLSStringArray(string[] internalNames, string[] externalNames)
        {
            _internalNames = null;
            _externalNames = null;
            _msgCatalogLookUp = false;

            _internalNames = internalNames;
            // The lengths are not checked. getNLSName returns the internal name for indexes past
            // the end of externalNames.
            _externalNames = externalNames;
        }

        /// <summary>
        /// Constructor based on the two arrays.  The number of names must be the same in both.
        /// </summary>
        /// <param name="internalNames">the array of internal names.</param>
        /// <param name="msgCtgNames">the array of NLS names in the message catalog.</param>
        /// <param name="iUseMsgCtgs">If iUseMsgCtgs is false then the second parameter
        /// is considered as an array of NLS names. If iUseMsgCtgs is true then
        /// the second parameter is considered as an array of message catalog names.</param>
        public PPRNLSStringArray(string[] internalNames, string[] msgCtgNames, bool iUseMsgCtgs)
        {
            _internalNames = null;
            _externalNames = null;
            _msgCatalogLookUp = false;

            _internalNames = internalNames;
            _externalNames = msgCtgNames;
            // When iUseMsgCtgs is true, each entry of msgCtgNames is the catalog used to translate
            // the internal name at the same index.
            _msgCatalogLookUp = iUseMsgCtgs;
        }

        /// <summary>
        /// Constructor to initialize the internal names with the same Message Catalog Name
        /// the external names will be initialized from this argument.
        /// </summary>
        /// <param name="internalNames">the array of internal names.</param>
        /// <param name="msgCtgName">a string which is a message catalog name for all the _internal names.</param>
        public PPRNLSStringArray(string[] internalNames, string msgCtgName)
        {
            _internalNames = null;
            _externalNames = null;
            _msgCatalogLookUp = false;

            _internalNames = internalNames;
            // With null internalNames the lookup flag stays false and externalNames stays null, so
            // every lookup returns null.
            if (internalNames != null)
            {
                _externalNames = new string[internalNames.Length];
                // Every position gets the same catalog name, so each internal name is translated
                // through that one catalog.
                for (int i = 0; i < internalNames.Length; i++) _externalNames[i] = msgCtgName;
                _msgCatalogLookUp = true;
            }

        }

        /// <summary>
        /// Builds an object starting from the Vectors.  The number of names must be the same in both.
        /// </summary>
        /// <param name="internalNames">the array of internal names.</param>
        /// <param name="externalNames">the array of NLS names.</param>
        public PPRNLSStringArray(java.util.Vector internalNames, java.util.Vector externalNames)
        {
            _internalNames = null;
            _externalNames = null;
            _msgCatalogLookUp = false;

            if (internalNames != null)
            {
                _internalNames = new string[internalNames.size()];
                internalNames.copyInto(_internalNames);
            }

            // The two vectors are copied independently; a null or shorter externalNames leaves the
            // missing positions falling back to their internal names.
            if (externalNames != null)
            {
                _externalNames = new string[externalNames.size()];
                externalNames.copyInto(_externalNames);
            }
        }


        /// <summary>
        /// Returns the number of names considered.  This size remains constant.
        /// </summary>
        /// <returns> The number of name in this array.</returns>
        public override int getNameCount()
        {
            return _internalNames != null ? _internalNames.Length : 0;
        }


        /// <summary>
        /// Returns the name of the string contained at position iIndex, always the same as what
        /// the constructor gets.
        /// </summary>
        /// <param name="iIndex">the index to look for.</param>
        /// <returns> The internal name if found, null otherwise</returns>
        public override string getInternalName(int iIndex)
        {
            return _internalNames != null && iIndex >= 0 && iIndex < _internalNames.Length ? _internalNames[iIndex] : null;
        }


        /// <summary>
        /// Returns the names contained in this object, always the same as what
        /// the constructor gets.
        /// </summary>
        /// <returns> The internal names: it is the same array as what the constructor got.</returns>
        public override string[] getInternalNames()
        {
            // This returns the stored array itself, not a copy, unlike the base implementation,
            // which builds a new array.
            return _internalNames;
        }


        /// <summary>
        /// Returns the table of external names received by the constructor.
        /// It is either the table of NLS names or the table of messages catalog names.
        /// </summary>
        /// <param name="iSession">the session providing the NLS info for the language considered.</param>
        /// <returns> The external names: it is the same array as what the constructor got.</returns>
        /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>
        public virtual string[] getExternalNames(CATSession iSession)
        {
            // The session is ignored, and the result holds catalog names rather than translations
            // when catalog lookup is on.
            return _externalNames;
        }


        /// <summary>
        /// Returns the NLSed name of a string contained at position iIndex for
        /// a given session.
        /// </summary>
        /// <param name="iSession">the session providing the NLS info for the language considered.</param>
        /// <param name="iIndex">the index to consider.</param>
        /// <returns> The NLS name or a name in the message catalog if found, null otherwise.</returns>
        /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>
        public override string getNLSName(CATSession iSession, int iIndex)
        {
            string value = null;
            // Bounds are checked against externalNames, not internalNames, so a shorter external
            // array falls through to the internal-name fallback.
            if (iIndex >= 0 && _externalNames != null && iIndex < _externalNames.Length)
            {
                value = _externalNames[iIndex];
                if (_msgCatalogLookUp)
                {
                    // Catalog lookup needs a non-null session, or this call throws.
                    CATMessageCatalog catalog = iSession.getMessageCatalog();
                    // Here the array entry is the catalog name and the internal name is the key.
                    value = catalog.get(value, getInternalName(iIndex));
                }
            }
            // Any miss, whether out of range, a null entry, or not found in the catalog, yields
            // the internal name. That too is null for an invalid index.
            if (value == null)
            {
                value = getInternalName(iIndex);
            }
            return value;
        }
    }







    /// <summary>
    /// Abstract class encapsulating a name (internal name) and its NLSed value for a
    /// given session.
    /// </summary>
    /// <seealso cref="CATMessageCatalog" > CATMessageCatalog</seealso>
    /// <seealso cref="CATSession" > CATSession</seealso>
    public abstract class PPRNLSStringArrayBase
    {

        /// <summary>
        /// Returns the number of names considered.  This size remains constant.
        /// </summary>
        /// <returns> The number of names contained in the array.</returns>
        public abstract int getNameCount();


        /// <summary>
        /// Returns the name of the string contained at position iIndex.
        /// </summary>
        /// <param name="iIndex">the index to look up</param>
        /// <returns> The internal name.</returns>
        public abstract string getInternalName(int iIndex);


        /// <summary>
        /// Returns the NLSed name of a string contained at position iIndex for
        /// a given session.
        /// </summary>
        /// <param name="iSession">the session providing the NLS info for the language considered.</param>
        /// <param name="iIndex">the index to consider.</param>
        /// <returns> The NLS name.</returns>
        public abstract string getNLSName(CATSession iSession, int iIndex);


        /// <summary>
        /// Returns all the names contained in this object.
        /// </summary>
        /// <returns> The internal names.</returns>
        public virtual string[] getInternalNames()
        {
            // The default builds a fresh array one index at a time through the subclass accessors;
            // subclasses may override it to return their stored array.
            int count = getNameCount();

            string[] stringArray = new string[count];
            for (int i = 0; i < count; i++)
            {
                stringArray[i] = getInternalName(i);
            }

            return stringArray;
        }



        /// <summary>
        /// Gets the position of a given name (given by its internal name).
        /// </summary>
        /// <param name="iInternalName">the internal name to look for.</param>
        /// <returns> The index in the array. returns -1 if not found.</returns>
        public virtual int getIndexOf(string iInternalName)
        {
            // This is a linear scan that stops at the first match, so a duplicated internal name
            // always resolves to its lowest index. A null name returns -1 without scanning.
            int index = -1;
            if (iInternalName != null)
            {
                int count = getNameCount();
                for (int i = 0; i < count; i++)
                {
                    if (iInternalName.Equals(getInternalName(i)))
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }



        /// <summary>
        /// Gets the NLS name of a given name (given by its internal name).
        /// </summary>
        /// <param name="iSession">the session providing the NLS info for the language considered.</param>
        /// <param name="iInternalName">the internal name to look for.</param>
        /// <returns> The NLS name, null if it does not exist.</returns>
        public virtual string getNLSName(CATSession iSession, string iInternalName)
        {
            // The name is resolved to an index first, so for duplicates only the first entry's NLS
            // name is reachable.
            int index = getIndexOf(iInternalName);
            return index != -1 ? getNLSName(iSession, index) : null;
        }

        public PPRNLSStringArrayBase()
        {
        }
    }





    /// <summary>
    /// Class encapsulating a name (internal name) that points to an entry in a 
    /// message file catalog (.CATNls) and possibly a message catalog name for this string.
    /// </summary>
    /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>
    /// <seealso cref="PPRNLSString" > PPRNLSString</seealso>
    public class PPRNLSStringMsgCatalog : PPRNLSStringIF
    {

        /// <summary>
        /// Internal name.
        /// </summary>
        private string _internalName;

        /// <summary>
        /// Msg catalog.
        /// </summary>
        private string _msgcatalog;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="internalName">internal name.</param>
        public PPRNLSStringMsgCatalog(string internalName)
        {
            _internalName = null;
            _msgcatalog = null;

            // Without a catalog, getNLSName always returns the internal name.
            _internalName = internalName;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="internalName">the name of the string to be NLSed.</param>
        /// <param name="msgCatalogName">msg catalog in which this name can be translated.</param>
        public PPRNLSStringMsgCatalog(string internalName, string msgCatalogName)
        {
            _internalName = null;
            _msgcatalog = null;

            _internalName = internalName;
            _msgcatalog = msgCatalogName;
        }


        /// <summary>
        /// Returns the name of the string the service deals with, for example,
        /// the internal name of an LOV entry.
        /// </summary>
        /// <returns> The internal name.</returns>
        public virtual string getInternalName()
        {
            return _internalName;
        }


        /// <summary>
        /// Returns the NLSed name of the string for a given session.
        /// </summary>
        /// <param name="iSession">the session providing the NLS info for the language considered.</param>
        /// <returns> The NLS name, the internal name if not found</returns>
        /// <seealso cref="com.quavanex.catjsystem.CATSession" > CATSession</seealso>
        public virtual string getNLSName(CATSession iSession)
        {
            string result = null;
            if (iSession == null)
            {
                // A null session falls back to the current session. If there is still none, the
                // internal name is returned rather than throwing.
                iSession = CATSession.getCurrentSession();
            }
            if (_msgcatalog != null && iSession != null)
            {
                CATMessageCatalog catalog = iSession.getMessageCatalog();
                result = catalog.get(_msgcatalog, _internalName);
            }
            // A catalog miss also yields the internal name, so the result is null only when the
            // internal name is null.
            if (result == null)
            {
                result = _internalName;
            }
            return result;
        }


        /// <summary>
        /// Get a readable string description of this object, closed to human reading.
        /// </summary>
        /// <returns> The string description.</returns>
        public override string ToString()
        {
            return "[" + _internalName + "," + _msgcatalog + "]";
        }
    }


    /// <summary>
    /// Class controling the Top widget of a given command; i.e
    /// this class is called by the Left Widget to know the command the Top
    /// Widget has to load.
    /// </summary>
    /// <seealso cref="PPRFactoryCommandIF" > PPRFactoryCommandIF</seealso>
    public class PPRSearchResultsUIController : PPRSearchResultsUIControllerIF
    {
        /// <summary>
        /// Static and not assigned here; it must be set before getTopWidgetCommand runs.
        /// </summary>
        public static catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBbase");

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PPRSearchResultsUIController()
        {

        }

        /// <summary>
        /// Gets the command the right widget has to launch in order to view the result of the search
        /// or the graphical representation of a criteria.
        /// </summary>
        /// <param name="iSession">the current session.</param>
        /// <param name="iCriteria">the search criteria.</param>
        /// <returns>the command to be launched, <tt>null</tt> if not found</returns>
        public virtual string getTopWidgetCommand(CATSession iSession, query.PPRCriteria iCriteria)
        {
            if (_trace.isTracing(1))
            {
                _trace.traceText("PPRSearchResultsUIController.getTopWidgetCommand(" + iCriteria + ")");
            }

            // Always null, meaning no top widget command is available for any criteria.
            return null;
        }
    }

}
