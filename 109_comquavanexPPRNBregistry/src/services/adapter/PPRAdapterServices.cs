using System;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.server;

namespace com.quavanex.PPRNBregistry.services.adapter {
    public class PPRAdapterServices  {
    
    	/**
    	* Returns the adapter NLS name
    	* @param iSession
    	* @param iAdapter
    	* @return the NLSName of the adapter if Found 
    	*        OR the iAdapter if not Found (adapter not installed)
    	*/
        public static PPRNLSStringIF getAdapterName(CATSession iSession,String iAdapter) {
	    return new PPRNLSString(iAdapter,getAdapterNLSName(iSession,iAdapter));
        }

    	/**
    	* Returns the adapter NLS name
    	* @param iSession
    	* @param iAdapter
    	* @return the NLSName of the adapter if Found 
    	*        OR the iAdapter if not Found (adapter not installed)
    	*/
        public static String getAdapterNLSName(CATSession iSession,String iAdapter) {
	    String result = null;
	    String adapterMessageCatalogKey = getMessageCatalogNameForAdapter(iSession,iAdapter);
	    if (adapterMessageCatalogKey != null) {
	        CATMessageCatalog messageCatalog = iSession.getMessageCatalog();
		if (messageCatalog != null)
		    result = messageCatalog.get(adapterMessageCatalogKey,"Adapter");
            }
	    // The caller always gets a non-null string whenever iAdapter is non-null.
	    return (result != null) ? result : iAdapter;
        }

    	/**
	* Returns the nls name of a widget (not the label) for a given adapter.
	*
	* @return the nls label or widget if no nls found.
	*/
	public static String getWidgetNLSNameForAdapter(CATSession iSession,String iAdapter, String iWidget) {
	    String result = null;
	    String adapterMessageCatalogKey = getMessageCatalogNameForAdapter(iSession,iAdapter);
	    if (adapterMessageCatalogKey != null) {
    	        CATMessageCatalog messageCatalog = iSession.getMessageCatalog();
		if (messageCatalog != null) 
		    result = messageCatalog.get(adapterMessageCatalogKey,"Widget." + iWidget);
            }
	    return (result!=null) ? result : iWidget;
        }
    
        public static String getMessageCatalogNameForAdapter(CATSession iSession,String iAdapter) {
            String messageCatalogName = null;
            CATPPRNavServer server = getPPRNavServer(iSession);
  	    if (server != null) messageCatalogName = server.getMessageCatalogNameForAdapter(iSession,iAdapter);
  	    return messageCatalogName;
	}
  
    	/**
    	 * Returns the list of adapters
    	 * @param iSession
    	 * @return the list of the installed adapters (as java.util.Enumeration of String)
    	 */
  	public static java.util.Enumeration getAdapterList(CATSession iSession) {
  	    java.util.Enumeration result = null;
  	    CATPPRNavServer server = getPPRNavServer(iSession);
  	    if (server != null) result = server.getAdapterList(iSession);
  	    return result;
        }

    	/**
    	 * Returns the list of adapters NLS names
    	 * @param iSession
    	 * @return the list of adapters NLSName(as com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF)
    	 *        the nls names list is found following the registry value /Options/Standardization/language
    	 */
  	public static PPRNLSStringArrayIF getAdapterNLSList(CATSession iSession) {
    	    java.util.Vector result = new java.util.Vector();
    	    java.util.Vector nlsResult = new java.util.Vector();
    	    String adapterItem = null;
    	    // The loop body sets adapterItem, and the loop's increment step then appends it and
    	    // its translated name. A null adapter list throws here.
    	    for (java.util.Enumeration eAdapters = getAdapterList(iSession); eAdapters.hasMoreElements(); result.addElement(adapterItem) ,nlsResult.addElement(getAdapterNLSName(iSession,adapterItem))) 	
                adapterItem = (String) eAdapters.nextElement();
  	    return new PPRNLSStringArray(result,nlsResult);
        }

    	//////////////////////////////////////////////////
    	// Private
  	private static CATPPRNavServer getPPRNavServer(CATSession iSession) {
    	    // A null session yields a null server, so every lookup that depends on it falls back.
    	    return (iSession != null) ?  (CATPPRNavServer) CATServerManager.getServer(iSession.getEnv(),"CATPPRNavigator") : null;
        }

    }
}
