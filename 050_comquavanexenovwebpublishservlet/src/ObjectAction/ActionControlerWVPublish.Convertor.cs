using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.convertor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.interfaces;

namespace com.quavanex.enovwebpublishservlet.ObjectAction
{
	/// <summary>
	/// The other half: the convertor of an adapter is the class named by the environment value
	/// PPRConvertor.&lt;adapter&gt;.&lt;type&gt; (none: null); and the registry reaches this controller through
	/// the session interface it calls.
	/// </summary>
	public partial class ActionControlerWVPublish : ActionControllerSessionIF
	{
		public virtual ConvertorIF getConvertor(string iAdapter, int iType)
		{
			CATSession session = CATSession.getCurrentSession();
			string className = session == null ? null : session.getEnv().getValue("PPRConvertor." + iAdapter + "." + iType, null);
			if (className == null)
				return null;
			return (ConvertorIF)System.Activator.CreateInstance(java.lang.Class.ToType(java.lang.Class.forName(className)));
		}

		public virtual ActionCtrlIF getActionController(CATSession iSession, string iWidgetID, string iActionID, PortalUID[] iUids)
		{
			return getActionControler(null, iActionID, iUids);
		}
	}
}
