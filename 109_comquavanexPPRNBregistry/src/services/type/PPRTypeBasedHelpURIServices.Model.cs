/*
 * Resolves the help URI model an adapter registers. The session, the adapter and the class name
 * found for PPRTypeBasedHelpURIModel each go to their assert helper before that class is
 * instantiated and cast to PPRTypeBasedHelpURIModelIF.
 */
namespace com.quavanex.PPRNBregistry.services.type
{
	using CATSession = com.quavanex.catjsystem.CATSession;
	using com.quavanex.PPRNBbase.interfaces;
	using com.quavanex.PPRNBbase.uid;

	public partial class PPRTypeBasedHelpURIServices
	{
		/// <summary>The PPRTypeBasedHelpURIModelIF the adapter names in its Impl property PPRTypeBasedHelpURIModel.</summary>
		public static PPRTypeBasedHelpURIModelIF getTypeBasedHelpURIModel(CATSession iSession, string iAdapter)
		{
			assertSession(iSession);
			assertAdapter(iAdapter);
			string className = PPRAdapterModels.className(iSession, iAdapter, "PPRTypeBasedHelpURIModel");
			assertClassName("PPRTypeBasedHelpURIModel", iAdapter, className);
			return (PPRTypeBasedHelpURIModelIF)PPRAdapterModels.instance(iSession, iAdapter, "PPRTypeBasedHelpURIModel", className);
		}

	}
}
