/*
 * Gives guard checks and list-icon lookups for object icons. The guards throw a CATPPRAccessError
 * after recording it on the class trace. isListIconSupported keeps an adapter's "listicon" setting
 * in a session volatile property, so the register is consulted only until a usable value has been
 * found.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.PPRNBbase.exception;
using Microsoft.VisualJ.Runtime;

namespace com.quavanex.PPRNBregistry.services.icon {
    public partial class PPRObjectIconServices {
	public static CATIMonitor _trace = CATMonitoringManager.createClassMonitoringTrack("PPRObjectIconServices");
		  
	//--- Private methods ------------------------------------

	private static void assertSession(CATSession iSession) {
	    if (iSession == null) {
                CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRObjectIconServices.assertSession"),"PPRNBregistry","no_session_error");
                _trace.traceException("PPRObjectIconServices.assertSession", error);
                throw error;
            }
        }

	private static void assertAdapter(String iAdapter) {
	    if (iAdapter == null) {
	        CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRObjectIconServices.assertAdapter"),"PPRNBregistry","no_adapter_error");
                _trace.traceException("PPRObjectIconServices.assertAdapter", error);
                throw error;
            }
        }
	    
	/// <summary>
	/// Unlike the document services guard, parameter 1 here carries the raw adapter string rather
	/// than its display name.
	/// </summary>
	private static void assertClassName(String iKey, String iAdapter, String iClassName) {
    	    if (iClassName == null) {
	        CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRObjectIconServices.assertClassName"),"PPRNBregistry","no_adapter_info_error");
		error.setParameter(1, iAdapter);
		error.setParameter(2, iKey);
                _trace.traceException("PPRObjectIconServices.assertClassName", error);
                throw error;
            }
        }
	
	/**
	 * Returns boolean indicating if List Icon is supported for a given Adapter
	 *
	 * @param iSession
	 * @param iAdapter
	 * @return boolean
	 */
	public static bool isListIconSupported(CATSession iSession,String iAdapter) {
            bool result = true;
	    String listIconPropKey = "PPRObjectIconServices.IistIcon." + iAdapter;
	    String listIconProp    = (String)iSession.getVolatileProperty(listIconPropKey);
		
	    // Only a miss in the session cache reads the register, and the register manager is reached
	    // through the current session rather than through iSession.
	    if (listIconProp == null ) {
	        listIconProp = WSRegisterManager.getRegisterManager(CATSession.getCurrentSession() ).getImplPropertyForAdapter(CATSession.getCurrentSession(),iAdapter,"listicon");
	        // A missing value or "FALSE" in any letter case returns false and is not cached, so
	        // each later call asks the register again. Any other value is cached and the method
	        // returns true, as it does for every cached hit.
	        if (listIconProp == null || listIconProp.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
	            result = false;
	        else
		    iSession.setVolatileProperty(listIconPropKey,listIconProp );
	    }
	    return result;
	}
		
	/// <summary>
	/// The key string is parsed into a PortalUID and handed to getIconName.
	/// </summary>
	public static String getListIconName(CATSession iSession, String key) {
	    return getIconName(iSession, PortalUIDServices.convertToUID(key));
	}
    }
}
