/*
 * Derives a document's file extension from its name, and holds guards that stop a call with a
 * CATPPRAccessError when the session, adapter or resolved class name is missing. Each guard builds
 * the error with a catalog key under "PPRNBregistry" and records it on the class trace before
 * throwing. The failure is therefore logged even if a caller catches it.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.icon;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.PPRNBregistry.services.type;
using Microsoft.VisualJ.Runtime;

namespace com.quavanex.PPRNBregistry.services.document {
    public class PPRDocumentServices  {
	public static CATIMonitor _trace = CATMonitoringManager.createClassMonitoringTrack("PPRDocumentServices");
	
	/**
	*    Extract the file extension out of a document name.
	*/
        public static String getDocumentExtension(String iDocumentName) {
	    String Extension = "";
	    int indexLastPoint = iDocumentName.LastIndexOf(".");
	    // A name with no dot, a dot only at the start (".profile") or a dot as its last character
	    // ("file.") yields the empty string.
	    if (indexLastPoint >= iDocumentName.Length-1 || indexLastPoint == -1 ||indexLastPoint == 0) return Extension;
	    Extension = iDocumentName.Substring(indexLastPoint+1);
	    // An extension made only of digits is taken as a numeric suffix, so the search goes on to
	    // the dot before it; any non-digit ends the search here, as "part.CATPart" gives
	    // "CATPart".
	    for (int i = 0; i < Extension.Length; i++ ) 
		 if(java.lang.Character.isDigit(Extension[i]) == false) return Extension;

	    // For "model.tar.1" the digits "1" lead back to the dot at index 5 and the result is
	    // "tar.1"; for "a.1" no earlier dot exists and "1" is kept.
	    indexLastPoint = iDocumentName.LastIndexOf(".",indexLastPoint-1);  
	    if (indexLastPoint >= iDocumentName.Length-1 || indexLastPoint == -1 ||indexLastPoint == 0) return Extension;
	    Extension = iDocumentName.Substring(indexLastPoint+1);
	    return Extension;
	}
	
	//--- Private methods ------------------------------------

        private static void assertSession(CATSession iSession) {
	   if(iSession == null) {
		CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRDocumentServices.assertSession"),"PPRNBregistry","no_session_error");
                    _trace.traceException("PPRDocumentServices.assertSession", error);
                    throw error;
            }
        }

	private static void assertAdapter(String iAdapter) {
	    if (iAdapter == null) {
                CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRDocumentServices.assertAdapter"),"PPRNBregistry","no_adapter_error");
                _trace.traceException("PPRDocumentServices.assertAdapter", error);
                throw error;
            }
        }
	    
	private static void assertClassName(CATSession iSession, String iKey, String iAdapter, String iClassName) {
    	    if (iClassName == null) {
	        CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRDocumentServices.assertClassName"),"PPRNBregistry","no_adapter_info_error");
	        // Parameter 1 is the adapter's display name, which falls back to the raw adapter
	        // string, and parameter 2 is the key whose class name could not be resolved.
	        error.setParameter(1, PPRAdapterServices.getAdapterNLSName(iSession,iAdapter));
		error.setParameter(2, iKey);
                _trace.traceException("PPRQueryServices.assertClassName", error);
                throw error;
            }
        }
	    
    }
}
