/*
 * Owns the persistency managers behind a CATServer. init creates and initializes the query manager
 * and the select-under manager, then builds the bookmark manager from a named implementation
 * class; the getters hand out these instances. All three fields are null before init. destroy
 * shuts down and clears only the query manager, so afterwards getPersistencyQueryManager returns
 * null while the other two getters still return their objects.
 */
namespace com.quavanex.PPRNBregistry.services.persistency.query
{
	using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using CATEnvironment = com.quavanex.catjsystem.catjsyenv.CATEnvironment;
	using CATServer = com.quavanex.catjsystem.CATServer;
	using PPRPersistencySelectUnderManager = com.quavanex.PPRNBregistry.services.persistency.selectunder.PPRPersistencySelectUnderManager;

	public partial class PPRPersistencyQueryServer : CATServer
	{
		private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");
		private PPRPersistencyQueryManager _persistencyQueryManager;
		private PPRPersistencySelectUnderManager _persistencySelectUnderManager;
		private PPRPersistencyBookmarkManager _bookmarkManager;

		public override void init(CATEnvironment iEnv) {
			_persistencyQueryManager = new PPRPersistencyQueryManager();
			_persistencyQueryManager.init(iEnv);
			_persistencySelectUnderManager = new PPRPersistencySelectUnderManager();
			_persistencySelectUnderManager.init(iEnv);
			// Created through createBookmarkManager from the environment and a fully qualified
			// class name, rather than with new.
			_bookmarkManager = createBookmarkManager(iEnv, "com.quavanex.enovcollaborativeworkspace.enovcwsjdialogctrl.WorkspacePersistencyManagerImpl");
		}

		public override void destroy() { _persistencyQueryManager.destroy(); _persistencyQueryManager = null; }

		public virtual PPRPersistencyQueryManager getPersistencyQueryManager() {  return _persistencyQueryManager; }

		public virtual PPRPersistencySelectUnderManager getPersistencySelectUnderManager() {  return _persistencySelectUnderManager; }

		public virtual PPRPersistencyBookmarkManager getPersistencyBookmarkManager() {  return _bookmarkManager; }
	
	}
}
