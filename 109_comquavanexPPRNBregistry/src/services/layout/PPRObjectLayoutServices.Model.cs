/*
 * Resolves the layout object for a UID through the adapter the UID names. The class name that
 * adapter registers for PPRObjectLayout is looked up and checked, then instantiated and cast to
 * PPRObjectLayoutIF.
 */
namespace com.quavanex.PPRNBregistry.services.layout
{
	using CATSession = com.quavanex.catjsystem.CATSession;
	using com.quavanex.PPRNBbase.interfaces;
	using com.quavanex.PPRNBbase.uid;

	public partial class PPRObjectLayoutServices
	{
		/// <summary>The layout the object's adapter names in its Impl property PPRObjectLayout.</summary>
		public static PPRObjectLayoutIF getObjectLayout(CATSession iSession, PortalUID iUID)
		{
			assertSession(iSession);
			// A null UID gives a null adapter, which is still passed on to assertAdapter rather
			// than failing here.
			string adapter = iUID == null ? null : iUID.getAdapter();
			assertAdapter(adapter);
			string className = PPRAdapterModels.className(iSession, adapter, "PPRObjectLayout");
			assertClassName("PPRObjectLayout", adapter, className);
			return (PPRObjectLayoutIF)PPRAdapterModels.instance(iSession, adapter, "PPRObjectLayout", className);
		}
	}
}
