/*
 * Maps an adapter and object type to a help page URI. A static table shared by every instance is
 * filled from XML help files under the installation path on first lookup. A type with no entry
 * inherits its parent type's URI, found through PPRTypeServices, and the outcome is stored under
 * the child's key so later lookups need no walk. reset() discards the table, so the next lookup
 * reloads the files.
 */
using System;
using System.Collections;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBregistry.services.type;

namespace com.quavanex.PPRNBregistry.services.implementation {
    public class PPRTypeBasedHelpURIModelImpl : PPRTypeBasedHelpURIModelIF {
        /// <summary>
        /// Keys are "&lt;adapter&gt;-&lt;type&gt;" and values are URIs; an empty string marks a
        /// type for which no URI was found along its parent chain.
        /// </summary>
        public static java.util.Hashtable    _helpURITable ;

        public virtual String getTypeBasedHelpURI(
            String            iAdapter,
            String            iEnv,
            String            iType,
            CATSession        iSession) {
            
            // The table is loaded on first use; reset() drops it, so the next lookup reloads
            // it.
            if (_helpURITable == null) loadTypeBasedHelpURI(iSession);
            String key = iAdapter + '-' + iType;
            String result = (String) _helpURITable.get(key);
            
            if (result == null) {
                //<!> Recursive call
                String[] parentRow = PPRTypeServices.parentAdapterEnvType(iAdapter,iEnv,iType,iSession);
                // parentRow holds the parent's adapter, environment and type; a null type means
                // the top of the hierarchy was reached, so the lookup ends with an empty string.
                if (parentRow[2] == null)
                    result = "";
                else
                    result = getTypeBasedHelpURI(parentRow[0],parentRow[1],parentRow[2],iSession);
                // Caching the inherited or empty result under the child key makes later lookups
                // for this key direct until reset.
                _helpURITable.put(key,result);
            }
            return result;
        }
        
        //       _helpURITable :  Hashtable[Adapter-Type] -> URI
        // Ex : _helpURITable :  Hashtable["ALL-PLMRepResourceTmpl"] -> "Navigating_in_Catalog.htm"
        //                       Hashtable["ALL-PPR_View"]           -> "Navigating_in_Catalog.htm"
        //                       Hashtable["ALL-VPMRepReference"]    -> "Navigating_in_Catalog.htm"
        //                       etc..
        //       Dynamic insertion when encounters unknown iType
                                                                 
        public static void loadTypeBasedHelpURI(CATSession iSession) {
            // A fresh table is created before reading, so a reload also drops every cached
            // inheritance result.
            _helpURITable = new java.util.Hashtable();
            string catInstall = iSession.getEnv().getValue("CATInstallPath", null);
            String matchExtension = ".XMLHelp";
            String relativeSearchPath = "resources/help/uri";
            //all "resources/help/uri/*xmlhelp" will be searched for under CATInstallPath
            java.io.File[] helpURIFileList = CATUtilities.searchFiles(catInstall,relativeSearchPath,matchExtension);
            if (helpURIFileList.Length > 0) {
                for (int i=0; i<helpURIFileList.Length; i++) {
                    CATXMLNode helpURILoadedTree = CATXMLNode.createNode(helpURIFileList[i]);
                    // The root's Adapter attribute, "ALL" when absent, is the default for entries
                    // that name no adapter of their own.
                    String adapterDefault = helpURILoadedTree.getAttr("Adapter","ALL");
                    java.util.Enumeration helpURINodeList = ((CATXmlDefaultNode) helpURILoadedTree).getChildren();
                    while (helpURINodeList.hasMoreElements()) {
                        CATXMLNode helpURINode = (CATXMLNode) helpURINodeList.nextElement();
                        if (helpURINode.tagIs("Entry")) {
                            String iType = helpURINode.getAttr("Type",null);
                            String iURI = helpURINode.getAttr("URI",null);
                            String iAdapter = helpURINode.getAttr("Adapter",adapterDefault);
                            // Children other than "Entry", and entries lacking Type or URI, are
                            // skipped; a key repeated across files keeps the value read last.
                            if ((iType != null) && (iURI!=null) && (iAdapter != null))
                                _helpURITable.put(iAdapter + '-' + iType,iURI);
                        }
                    }
                }
            }
        }
        
        public static void reset() {
            _helpURITable = null;
        }
    }
}
