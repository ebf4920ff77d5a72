/*
 * Resolves the type model an adapter registers, by the same steps as the other adapter model
 * lookups. It checks the inputs, finds the class name for PPRTypeModel and checks it, then
 * instantiates and casts it.
 */
namespace com.quavanex.PPRNBregistry.services.type
{
	using CATSession = com.quavanex.catjsystem.CATSession;
	using com.quavanex.PPRNBbase.interfaces;
	using com.quavanex.PPRNBbase.uid;

	public partial class PPRTypeServices
	{
		/// <summary>The PPRTypeModelIF the adapter names in its Impl property PPRTypeModel.</summary>
		public static PPRTypeModelIF getPPRTypeModel(CATSession iSession, string iAdapter)
		{
			assertSession(iSession);
			assertAdapter(iAdapter);
			string className = PPRAdapterModels.className(iSession, iAdapter, "PPRTypeModel");
			assertClassName("PPRTypeModel", iAdapter, className);
			return (PPRTypeModelIF)PPRAdapterModels.instance(iSession, iAdapter, "PPRTypeModel", className);
		}

	}
}
