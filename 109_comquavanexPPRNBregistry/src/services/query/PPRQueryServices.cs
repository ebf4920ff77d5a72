/*
 * Answers query questions for a session: whether a PortalUID names a stored query, which criteria
 * it holds, and whether an object still exists in its adapter. Criteria come from the
 * PPRSettingQuery loaded for the UID. They are either taken from its persistent query or built
 * fresh with the adapter's default case sensitivity. Whether an adapter supports deleted-object
 * checks is read once from the navigator server and cached as a session property, and
 * isObjectValid consults that before asking the adapter's result model. The assert helpers trace
 * and throw a CATPPRAccessError for a missing session, adapter or class name.
 */
using System;
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.server;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.services.persistency.query;
using com.quavanex.PPRNBregistry.services.register;
namespace com.quavanex.PPRNBregistry.services.query
{
	public partial class PPRQueryServices
	{
		/// <summary>
		/// Shared monitor registered under "PPRNBregistry"; the trace text and exception reports of
		/// this class go through it.
		/// </summary>
		public static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");
		
		/// <summary>
		/// Cached in a static on first read, so the value found in the first session is reused by
		/// every later session in the process.
		/// </summary>
		private static java.lang.Boolean _isOpennessEnabled;
		
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		[JavaFlags(26)]
		private static void assertSession(CATSession iSession)
		{
			if (iSession == null)
			{
				CATPPRAccessError e = new CATPPRAccessError(new java.lang.Exception("PPRQueryServices.assertSession"), "PPRNBregistry", "no_session_error");
				_trace.traceException("PPRQueryServices.assertSession", e);
				throw e;
			}
		}
		
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		[JavaFlags(26)]
		private static void assertAdapter(String iAdapter)
		{
			if (iAdapter == null)
			{
				CATPPRAccessError e = new CATPPRAccessError(new java.lang.Exception("PPRQueryServices.assertAdapter"), "PPRNBregistry", "no_adapter_error");
				_trace.traceException("PPRQueryServices.assertAdapter", e);
				throw e;
			}
		}
		/// <summary>
		/// The adapter and key become message parameters 1 and 2 of the error, so the text can say
		/// which adapter lacks which entry.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		[JavaFlags(26)]
		private static void assertClassName(String iKey, String iAdapter, String iClassName)
		{
			if (iClassName == null)
			{
				CATPPRAccessError e = new CATPPRAccessError(new java.lang.Exception("PPRQueryServices.assertClassName"), "PPRNBregistry", "no_adapter_info_error");
				e.setParameter(1, iAdapter);
				e.setParameter(2, iKey);
				_trace.traceException("PPRQueryServices.assertClassName", e);
				throw e;
			}
		}
		
		[JavaFlags(25)]
		public static bool hasSearchCriteria(CATSession iSession, PortalUID iUid)
		{
			if (_trace.isTracing(1))
				_trace.traceText(new StringBuffer().append("PPRQueryServices.hasSearchCriteria iUid=").append(iUid).ToString());
			// A null UID gives false without reading a type. Only the type strings "QUERYPERSIST"
			// and "QUERYAdmin" count; the session argument is not read.
			bool res = false;
			if (iUid != null)
			{
				String type = iUid.getType();
				res = StringImpl.equals("QUERYPERSIST", type) || StringImpl.equals("QUERYAdmin", type) ? true : false;
			}
			return res;
		}
		
		[JavaFlags(25)]
		public static PPRCriteria getSearchCriteria(CATSession iSession, PortalUID iUid)
		{
			if (_trace.isTracing(1))
				_trace.traceText(new StringBuffer().append("PPRQueryServices.getSearchCriteria iUid=").append(iUid).ToString());
			PPRCriteria criteria = null;
			PPRSettingQuery settQry = null;
			// A load failure is traced and printed to the error stream but not rethrown, so the
			// caller gets null criteria instead of an exception.
			try
			{
				settQry = PPRSettingQuery.getSettingQuery(iSession, iUid);
			}
			catch (CATPPRAccessError catExcep)
			{
				_trace.traceException(new StringBuffer().append(new StringBuffer().append("PPRQueryServices.getCriteria(").append(iUid).ToString()).append(")").ToString(), catExcep);
				java.lang.System.err.println(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("PPRQueryServices.getCriteria(").append(iUid).ToString()).append(") ").ToString()).append(catExcep.getMessage()).ToString());
			}
			if (settQry != null)
				switch (settQry.getSettingQueryType())
				{
					// Setting type 2 holds a stored query; its criteria are returned as kept, or
					// null when no persistent query is attached.
					case 2: 
						PPRPersistencyQuery persQuery = settQry.getPersistentQuery();
						if (persQuery != null)
							criteria = persQuery.getCriteria();
						break;
					
					// Setting type 1 gets new criteria for the setting's query type and adapter,
					// with the "EZQUERY" case sensitivity default applied. Any other type leaves
					// criteria null.
					case 1: 
						criteria = new PPRCriteria(settQry.getQueryType());
						criteria.setAdapter(settQry.getAdapter());
						PPRQueryServices.setDefaultCaseSensitivity(iSession, criteria, "EZQUERY");
						break;
					
				}
			return criteria;
		}
		
		public static bool isDeletedObjectCheckSupported(CATSession iSession, String iAdapter)
		{
			java.lang.Boolean result = (java.lang.Boolean) iSession.getProperty(new StringBuffer().append("PPRQueryServices.DelObjCheck.").append(iAdapter).ToString());
			if (result == null)
			{
				// On a cache miss the "delobjcheck" property is read through the current session's
				// register manager, not through iSession. Only a case-insensitive "TRUE" enables
				// the check. The result, FALSE included, is stored under the same key, so the
				// server is asked once per adapter and session.
				String value = WSRegisterManager.getRegisterManager(CATSession.getCurrentSession()).getImplPropertyForAdapter(CATSession.getCurrentSession(), iAdapter, "delobjcheck");
				result = value != null && StringImpl.equalsIgnoreCase(value, "TRUE") ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
				iSession.setProperty(new StringBuffer().append("PPRQueryServices.DelObjCheck.").append(iAdapter).ToString(), result);
			}
			return result.booleanValue();
		}
		
		[JavaFlags(25)]
		public static bool isObjectValid(CATSession iSession, PortalUID iObject)
		{
			// Objects count as valid unless proven otherwise: a null ID, an adapter without
			// deleted-object checking, no result model, or a CATPPRAccessError all leave true.
			bool isValid = true;
			if (iObject.getID() != null && PPRQueryServices.isDeletedObjectCheckSupported(iSession, iObject.getAdapter()))
			{
				try
				{
					PPRQueryResultModelIF model = PPRQueryServices.getQueryResultModel(iSession, iObject.getAdapter());
					if (model != null)
					{
						PPRObjectModelIF objectModel = model.getObject(iSession, iObject.ToString());
						isValid = objectModel.isObjectValid();
					}
				}
				catch (CATPPRAccessError)
				{
				}
			}
			return isValid;
		}
		
		public static bool supportsCount(CATSession iSession, PPRCriteria iCriteria)
		{
			// Delegates with the criteria's adapter, environment and type name.
			return supportsCount(iSession, iCriteria.getAdapter(), iCriteria.getEnvironment(), iCriteria.getTypeName());
		}

		[JavaFlags(25)]
		public static bool isOpennessEnabled(CATSession iSession)
		{
	    	// "SearchResultsOpenness" defaults to "false"; the Boolean string constructor yields
	    	// true only for "true" in any letter case.
	    	if (_isOpennessEnabled == null)
				_isOpennessEnabled = new java.lang.Boolean(iSession.getEnv().getValue("SearchResultsOpenness", "false"));
			return _isOpennessEnabled.booleanValue();
		}
		public PPRQueryServices()
		{
		}
		
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
