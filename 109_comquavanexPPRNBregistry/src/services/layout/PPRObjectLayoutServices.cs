/*
 * Rejects missing inputs for the layout services. Each private assert helper checks one argument
 * for null. When it is null, the helper builds a CATPPRAccessError under the "PPRNBregistry"
 * component with its own message key, records it through the shared _trace monitor, and throws it.
 */
namespace com.quavanex.PPRNBregistry.services.layout
{
	using System;
	using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATPPRAccessError = com.quavanex.PPRNBbase.exception.CATPPRAccessError;

	public partial class PPRObjectLayoutServices
	{
		/// <summary>
		/// Shared monitor registered under "PPRNBregistry"; each assert helper traces its error
		/// here before throwing.
		/// </summary>
		public static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

		private static void assertSession(CATSession iSession)
		{
			if (iSession == null)
			{
				CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRObjectLayoutServices.assertSession"), 
															"PPRNBregistry","no_session_error"); 
				_trace.traceException("PPRObjectLayoutServices.assertSession", error);
				throw error;
			}
		}

		private static void assertAdapter(string iAdapter)
		{
			if (iAdapter == null)
			{
				CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRObjectLayoutServices.assertAdapter"), 
															"PPRNBregistry","no_adapter_error"); 
				_trace.traceException("PPRObjectLayoutServices.assertAdapter", error);
				throw error;
			}
		}

		private static void assertClassName(string iKey, string iAdapter, string iClassName)
		{
			if (iClassName == null)
			{
				CATPPRAccessError error = new CATPPRAccessError(new java.lang.Exception("PPRObjectLayoutServices.assertClassName"), 
															"PPRNBregistry","no_adapter_info_error"); 
				// The adapter becomes message parameter 1 and the key becomes parameter 2, the
				// reverse of their order in the method signature.
				error.setParameter(1, iAdapter);
				error.setParameter(2, iKey);   
				_trace.traceException("PPRObjectLayoutServices.assertClassName", error);
				throw error;
			}
		}
	}
}
