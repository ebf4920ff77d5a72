/*
 * Carries one download request's wrapped request, session and slash-stripped path through the
 * hooks of DownloadServletBase. It also holds an optional table of extra values that those hooks
 * can share.
 */
namespace com.quavanex.PPRNBJdialog.servlet
{
	
	using java.util;
	using com.quavanex.catjsystem;
	
	public class ServletRequestInfo
	{
		
		public System.String _pathInfo;
		public CATSession _session;
		public CATServletRequest _request;
		/// <summary>
		/// Created on the first addParameter call and null until then.
		/// </summary>
		public Hashtable _addlParms;
		
		public ServletRequestInfo(CATServletRequest iRequest, CATSession iSession, System.String iPathInfo)
		{
			_request = iRequest;
			_session = iSession;
			_pathInfo = iPathInfo;
			_addlParms = null;
		}
		
		public virtual System.Object addParameter(System.Object iKey, System.Object iValue)
		{
			if (_addlParms == null)
				_addlParms = new Hashtable();
			// Returns the value previously stored under the key, or null.
			return _addlParms.put(iKey, iValue);
		}
		
		public virtual System.Object getParameter(System.Object iKey, System.Object iDefault)
		{
			if (_addlParms == null)
				return iDefault;
			System.Object val = _addlParms.get(iKey);
			// A key that is absent, or a table that was never created, yields iDefault.
			if (val == null)
				return iDefault;
			return val;
		}
	}
}
