namespace com.quavanex.PPRNBregistry.services.persistency.query
{
	using CATEnvironment = com.quavanex.catjsystem.catjsyenv.CATEnvironment;

	public partial class PPRPersistencyQueryServer
	{
		/// <summary>The bookmark manager of the class named, initialised; null when that class is not installed.</summary>
		private PPRPersistencyBookmarkManager createBookmarkManager(CATEnvironment iEnv, string iClassName)
		{
			try
			{
				PPRPersistencyBookmarkManager manager = (PPRPersistencyBookmarkManager)com.quavanex.catjsystem.CATServletManager.newInstance(iClassName);
				manager.init(iEnv);
				return manager;
			}
			catch (com.quavanex.catjsystem.CATServerNotFoundException)
			{
				_trace.traceText("No bookmark manager " + iClassName);
				return null;
			}
		}
	}
}
