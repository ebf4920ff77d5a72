/*
 * Looks up the icon model class in the adapter's Impl property and creates it at most once a
 * session through PPRAdapterModels. It then asks that model for the small icon name of a UID.
 */
namespace com.quavanex.PPRNBregistry.services.icon
{
	using CATSession = com.quavanex.catjsystem.CATSession;
	using com.quavanex.PPRNBbase.interfaces;
	using com.quavanex.PPRNBbase.uid;

	public partial class PPRObjectIconServices
	{
		/// <summary>The PPRObjectIconModelIF the adapter names in its Impl property PPRObjectIconModel.</summary>
		public static PPRObjectIconModelIF getObjectIconModel(CATSession iSession, string iAdapter)
		{
			assertSession(iSession);
			assertAdapter(iAdapter);
			string className = PPRAdapterModels.className(iSession, iAdapter, "PPRObjectIconModel");
			assertClassName("PPRObjectIconModel", iAdapter, className);
			return (PPRObjectIconModelIF)PPRAdapterModels.instance(iSession, iAdapter, "PPRObjectIconModel", className);
		}

		public static string getIconName(CATSession iSession, PortalUID iUID)
		{
			// The adapter of the UID picks the model, so each adapter's objects get icon names
			// from that adapter's own model.
			return getObjectIconModel(iSession, iUID.getAdapter()).getIconName(iSession, iUID, PPRObjectIconModelIF.SMALL_SIZE);
		}
	}
}
