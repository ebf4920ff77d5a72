using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.services
{
	/// <summary>
	/// The model objects an adapter names in its Impl properties (e.g. Impl Id="PPRObjectNameModel"
	/// Value="class"), made once a session and kept as its volatile properties.
	/// </summary>
	internal static class PPRAdapterModels
	{
		internal static string className(CATSession iSession, string iAdapter, string iKey)
		{
			return WSRegisterManager.getRegisterManager(iSession).getImplPropertyForAdapter(iSession, iAdapter, iKey);
		}

		internal static object instance(CATSession iSession, string iAdapter, string iKey, string iClassName)
		{
			string property = "PPR.Model." + iKey + "." + iAdapter;
			object model = iSession.getVolatileProperty(property);
			if (model == null)
				iSession.setVolatileProperty(property, model = CATServletManager.newInstance(iClassName));
			return model;
		}
	}
}
