/*
 * Resolves type names for registry keys and guards inputs the same way the layout services do,
 * with three assert helpers that throw a traced CATPPRAccessError on a null argument.
 * getListIconTooltip and getTypeTupleName each turn a string into a PortalUID and hand it, with
 * the session, to getTypeName. The first accepts a string already in UID format. The second splits
 * a "page/type/id" string into its three parts. Both return null instead of throwing when the
 * string does not have the expected shape.
 */
namespace com.quavanex.PPRNBregistry.services.naming
{
	using System;
	using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATPPRAccessError = com.quavanex.PPRNBbase.exception.CATPPRAccessError;
	using PortalUID = com.quavanex.PPRNBbase.uid.PortalUID;
	using PortalUIDServices = com.quavanex.PPRNBbase.uid.PortalUIDServices;

	public partial class PPRObjectNameServices
	{
		public static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

		private static void assertSession(CATSession iSession)
		{
			if (iSession == null)
			{
				CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRObjectNameServices.assertSession"), 
															"PPRNBregistry","no_session_error"); 
				_trace.traceException("PPRObjectNameServices.assertSession", error);
				throw error;
			}
		}


		private static void assertAdapter(string iAdapter)
		{
			if (iAdapter == null)
			{
				CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRObjectNameServices.assertAdapter"), 
															"PPRNBregistry","no_adapter_error"); 
				_trace.traceException("PPRObjectNameServices.assertAdapter", error);
				throw error;
			}
		}


		private static void assertClassName(string iKey, string iAdapter, string iClassName)
		{
			if (iClassName == null)
			{
				CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRObjectNameServices.assertClassName"), 
															"PPRNBregistry","no_adapter_info_error"); 
				error.setParameter(1, iAdapter);
				error.setParameter(2, iKey);   
				_trace.traceException("PPRObjectNameServices.assertClassName", error);
				throw error;
			}
		}
		public static string getListIconTooltip(CATSession iSession, string key)
		{
			// Only strings that pass the UID format check are converted; any other key yields null
			// rather than an error.
			if (PortalUID.isUIDFormat(key))
			{
				PortalUID portalUID = PortalUIDServices.convertToUID(key);
				return getTypeName(iSession, portalUID);
			}
			else
				return null;
		}
		/// <summary>
		/// iTypeTuple must not be null, since IndexOf is called on it before any check.
		/// </summary>
		public static string getTypeTupleName(CATSession iSession, string iTypeTuple)
		{
			// Expects "page/type/id". A slash at index 0 or no slash at all gives null. The type
			// is the text between the first and last slash; for example, "p/a/b/7" gives page "p",
			// type "a/b" and id "7". With only one slash, null is returned as well.
			if (iTypeTuple.IndexOf("/",0) > 0 && iTypeTuple.LastIndexOf("/") > iTypeTuple.IndexOf("/",0))
			{

				int indexOfFirstSlash = iTypeTuple.IndexOf("/",0);
                int indexOfLastSlash = iTypeTuple.LastIndexOf("/");

				string page_id = iTypeTuple.Substring(0, indexOfFirstSlash);
				// The length leaves out both slashes: for "x/t/42" the first slash is at 1 and the
				// last at 3, so the length is 3 - 1 - 1 = 1 and the type is "t".
				string portalType = iTypeTuple.Substring(indexOfFirstSlash+1, indexOfLastSlash - indexOfFirstSlash - 1);
				string objectId = iTypeTuple.Substring(indexOfLastSlash+1);
	
				PortalUID portalUID = PortalUID.getPortalUID(page_id, portalType, "", objectId);
	
				return getTypeName( iSession, portalUID );
			}
			else
				return null;
		}
	}

}
