/*
 * Abstract base for bookmark managers: subclasses are set up with init on an environment and
 * released with destroy, and in between they create bookmarks for a PortalUID in a folder type,
 * either in the user's folder or in an admin folder, whose content can also be deleted.
 * Authorization to bookmark in a folder type can be checked per session. The class holds no state
 * of its own except a shared trace monitor that subclasses can use.
 */
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.persistency.selectunder;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBregistry.services.persistency.query
{
	/// <summary>
	/// Every operation except init and destroy takes the session and may throw CATPPRAccessError,
	/// so callers must handle access failures.
	/// </summary>
	public abstract class PPRPersistencyBookmarkManager
	{
		//-------------------------------------------------------------------
		[JavaFlags(12)]
		public static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

		//-------------------------------------------------------------------
		//-------------------------------------------------------------------
		// Implemented manager methods
		//-------------------------------------------------------------------
		public abstract void init(catjsystem.catjsyenv.CATEnvironment iEnv);

		//-------------------------------------------------------------------
		public abstract void destroy();

		//-------------------------------------------------------------------
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public abstract bool isAuthorizedToBookmark(catjsystem.CATSession iSession, string iFolderType);

		//-------------------------------------------------------------------
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public abstract PortalUID createBookmark(catjsystem.CATSession iSession, PortalUID uid, string bookmarkName, string iFolderType);

		//-------------------------------------------------------------------
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public abstract void deleteAdminFolderContent(catjsystem.CATSession iSession, string iFolderType);

		//-------------------------------------------------------------------
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public abstract PortalUID createBookmarkInAdminFolder(catjsystem.CATSession iSession, PortalUID uid, string bookmarkName, string iFolderType);

		//-------------------------------------------------------------------
		public PPRPersistencyBookmarkManager()
		{
		}

		//-------------------------------------------------------------------
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// The ObjectImpl.clone call runs first and its result is unused; the copy returned is
			// a shallow field copy made by System.Object.MemberwiseClone.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		//-------------------------------------------------------------------
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	} // End of class PPRPersistencyBookmarkManager

} // End of namespace com.quavanex.PPRNBregistry.services.persistency.query
