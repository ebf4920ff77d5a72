/*
 * Gives the name model an adapter registers, found by the same lookup as the other adapter models.
 * It forwards object-name and type-name requests to that model, choosing the adapter from the UID.
 */
namespace com.quavanex.PPRNBregistry.services.naming
{
	using CATSession = com.quavanex.catjsystem.CATSession;
	using com.quavanex.PPRNBbase.interfaces;
	using com.quavanex.PPRNBbase.uid;

	public partial class PPRObjectNameServices
	{
		/// <summary>The PPRObjectNameModelIF the adapter names in its Impl property PPRObjectNameModel.</summary>
		public static PPRObjectNameModelIF getObjectNameModel(CATSession iSession, string iAdapter)
		{
			assertSession(iSession);
			assertAdapter(iAdapter);
			string className = PPRAdapterModels.className(iSession, iAdapter, "PPRObjectNameModel");
			assertClassName("PPRObjectNameModel", iAdapter, className);
			return (PPRObjectNameModelIF)PPRAdapterModels.instance(iSession, iAdapter, "PPRObjectNameModel", className);
		}

		/// <summary>
		/// The UID is dereferenced for its adapter, so it must not be null; that adapter's model
		/// then names the object.
		/// </summary>
		public static string getObjectName(CATSession iSession, PortalUID iUID)
		{
			return getObjectNameModel(iSession, iUID.getAdapter()).getObjectName(iSession, iUID);
		}

		public static string getTypeName(CATSession iSession, PortalUID iUID)
		{
			return getObjectNameModel(iSession, iUID.getAdapter()).getTypeName(iSession, iUID);
		}
	}
}
