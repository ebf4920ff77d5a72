/*
 * Keeps, per CATSession, a registry of adapter connections. It records which adapters are started
 * by holding a session token for each, along with opaque data and connection info per adapter and
 * info tables keyed by token. getRegisterManager lazily creates one manager and stores it as the
 * session's "WSRegisterManager" property. initAdapter either marks an adapter started at once or
 * stacks the adapter's logon command on the top document manager and hooks a "checkInitAdapter"
 * callback that carries a WSInfoRegister. An adapter then counts as started as soon as
 * registerSessionToken runs for it. The other lookups read adapter setting tags or ask the
 * "CATPPRNavigator" server, turning missing answers into empty results.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using java.lang;
using java.lang.reflect;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBbase.server;
using com.quavanex.PPRNBregistry;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRNBregistry.services.adapter;
namespace com.quavanex.PPRNBregistry.services.register
{
	public class WSRegisterManager
	{
		
		[JavaFlags(32778)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static Class _classLiteral = Class.FromType(typeof(WSRegisterManager));
		
		/// <summary>
		/// Opaque per-adapter data written by register and read by getDatas; created in the
		/// constructor.
		/// </summary>
		[JavaFlags(0)]
		public Hashtable _registry;
		
		/// <summary>
		/// Adapter ID to a Hashtable of connection info. It is created on the first
		/// registerConnectionInfo, so every reader checks it for null.
		/// </summary>
		[JavaFlags(0)]
		public Hashtable _infoRegistry;
		
		/// <summary>
		/// Adapter ID to SessionToken. A present key is what isAdapterStarted and initAdapter treat
		/// as started, and its keys are what getAllAdapters returns.
		/// </summary>
		[JavaFlags(0)]
		public Hashtable _sessionToken;
		
		/// <summary>
		/// SessionToken to its own info Hashtable; created lazily by
		/// registerTokenBasedConnectionInfo.
		/// </summary>
		[JavaFlags(0)]
		public Hashtable _infoSessionTokenRegistry;
		
		/// <summary>
		/// Init commands already stacked by initAdapter, so a second request for the same command
		/// does not stack it again; created on first need.
		/// </summary>
		[JavaFlags(0)]
		public Vector current_stack;
		
		[JavaFlags(0)]
		public Hashtable h_setting;
		
		/// <summary>
		/// The notification that initAdapter subscribes the "checkInitAdapter" callback to through
		/// the session hookup.
		/// </summary>
		[JavaFlags(0)]
		public PPRProcessStepNotification _processStepNotification;
		
		private static CATTrace _trace = new com.quavanex.catjsystem.CATTrace("PPRNBregistry");
		
		private static Class _clfn;
		
		private static Method _mgm;
		
		[JavaFlags(4)]
		public WSRegisterManager(CATSession _session)
		{
			_registry = null;
			_infoRegistry = null;
			_sessionToken = null;
			_infoSessionTokenRegistry = null;
			current_stack = null;
			h_setting = null;
			_processStepNotification = null;
			_registry = new Hashtable();
			_sessionToken = new Hashtable();
			_processStepNotification = new PPRProcessStepNotification();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static WSRegisterManager getRegisterManager(CATSession _session)
		{
			// Locking the class literal makes the read-then-create step atomic, so concurrent
			// callers on one session share a single manager. A null session yields null.
			lock (_classLiteral)
			{
				if (_session != null)
				{
					WSRegisterManager _RegisterManager;
					_RegisterManager = (WSRegisterManager) _session.getProperty("WSRegisterManager");
					_trace.println(new StringBuffer().append(">>WSRegisterManager<< getRegisterManager(_session) _RegisterManager=").append(_RegisterManager).ToString());
					if (_RegisterManager == null)
					{
						_RegisterManager = new WSRegisterManager(_session);
						_session.setProperty("WSRegisterManager", _RegisterManager);
						_trace.println(new StringBuffer().append(">>WSRegisterManager<< register WSRegisterManager in ").append(_session).ToString());
					}
					return _RegisterManager;
				}
				return null;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static WSRegisterManager getRegisterManager()
		{
			lock (_classLiteral)
			{
				// Resolves through the current session, so with no current session this returns
				// null.
				CATSession session = CATSession.getCurrentSession();
				return WSRegisterManager.getRegisterManager(session);
			}
		}
		
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRCtrlError;")]
		public virtual bool isAdapterStarted(String adapterID)
		{
			if (adapterID == null)
			{
				throw new CATPPRCtrlError(null, "PPRJNavigatorProcessEngine", "AdapterID_null");
			}
			// Any token registered under the ID counts as started, whatever its content.
			return _sessionToken.get(adapterID) != null;
		}
		
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRCtrlError;")]
		public virtual bool initAdapter(CATDialog iDialog, String adapterID, Object iCallBack, String callbackmethod)
		{
			WSRegisterManager self = this;
			if (adapterID == null)
			{
				throw new CATPPRCtrlError(null, "PPRJNavigatorProcessEngine", "AdapterID_null");
			}
			_trace.println(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(">>WSRegisterManager<< _sessionToken.get(").append(adapterID).ToString()).append(")=").ToString()).append(_sessionToken.get(adapterID)).ToString());
			if (_sessionToken.get(adapterID) == null)
			{
				// These built-in adapter IDs need no logon and are marked started at once with a
				// fresh token.
				if (StringImpl.equals(adapterID, "CATSetting") || StringImpl.equals(adapterID, "LocalFile") || StringImpl.equals(adapterID, "QueryAdapter") || StringImpl.equals(adapterID, "wec") || StringImpl.equals(adapterID, "RELNAVSESSION"))
				{
					this.registerSessionToken(adapterID, new SessionToken());
					return true;
				}
				String initCommand;
				initCommand = self.getInitCommand(adapterID);
				if (initCommand != null && !StringImpl.equals(initCommand, ""))
				{
					// An InitStep of "auto" also skips logon: the adapter is marked started
					// without running a command.
					if (StringImpl.equals(initCommand, "auto"))
					{
						this.registerSessionToken(adapterID, new SessionToken());
						return true;
					}
					if (current_stack == null)
						current_stack = new Vector();
					CATSession _session = iDialog.getSession();
					if (_session == null)
						_session = CATSession.getCurrentSession();
					CATHookup _hookup = CATHookup.getHookup(_session);
					// A callback is registered on every pending call, even when the command is
					// already stacked, so each caller gets its own WSInfoRegister with its
					// callback object and method name.
					WSInfoRegister _infoReg = new WSInfoRegister(this, iCallBack, initCommand, adapterID, callbackmethod);
					_trace.println(">>WSRegisterManager<< subscribe getActiveCommandChangedNotification()");
					_hookup.addCallback(_processStepNotification, this, "checkInitAdapter", _infoReg);
					// The command goes onto the outermost document manager, and current_stack
					// keeps it from being stacked twice when several dialogs request the same
					// adapter.
					if (!current_stack.contains(initCommand))
					{
						CATDocumentManager _doc;
						_doc = CATDocumentManager.getDocumentManager(iDialog);
						_trace.println(new StringBuffer().append(new StringBuffer().append(">>WSRegisterManager<< _doc.stack(").append(initCommand).ToString()).append(")").ToString());
						current_stack.addElement(initCommand);
						getTopDocMgr(iDialog).stack(initCommand, null);
					}
					// False means the adapter is not ready yet; the caller must wait for the
					// callback instead of using the adapter now.
					return false;
				}
				else
				{
					// Reached when the InitStep setting is missing or empty, or when reading the
					// settings raised CATPPRAccessError.
					throw new CATPPRCtrlError(null, "AdapterServices", new StringBuffer().append(adapterID).append(" Initalization failed. Logon command not found. Check in the Service Settings Panel").ToString());
				}
			}
			else
			{
				return true;
			}
			
		}
		
		/// <summary>
		/// Follows getParent from the dialog's document manager until getDocumentManager yields
		/// null, and returns the last manager found. For example, manager A whose parent gives B,
		/// whose parent gives none, returns B.
		/// </summary>
		private static CATDocumentManager getTopDocMgr(CATDialog iDialog)
		{
			CATDocumentManager kmManager = CATDocumentManager.getDocumentManager(iDialog);
			while (true)
			{
				CATDocumentManager pManager = CATDocumentManager.getDocumentManager(kmManager.getParent());
				if (pManager == null)
				{
					return kmManager;
				}
				kmManager = pManager;
			}
		}
		
		private String getInitCommand(String adapterID)
		{
			// Reads the "InitStep" setting tag through the current session.
			return this.getValueFromTag(CATSession.getCurrentSession(), adapterID, "InitStep");
		}
		
		/// <summary>
		/// Returns "" when no settings exist for the adapter or the tag is absent, and null only
		/// when reading the settings failed.
		/// </summary>
		[JavaFlags(4)]
		public virtual String getValueFromTag(CATSession iSession, String adapterID, String tag)
		{
			String initCommand = null;
			try
			{
				PPRSettingAdapter setting = null;
				// Without a session the settings are loaded through the session-less overload.
				if (iSession != null)
					setting = PPRSettingAdapter.loadSettingAdapter(iSession, adapterID);
				else
					setting = PPRSettingAdapter.loadSettingAdapter(adapterID);
				if (setting != null)
					initCommand = setting.getValue(tag);
				if (initCommand == null)
					initCommand = "";
			}
			catch (CATPPRAccessError)
			{
				java.lang.System.@out.println("Unable to read ServicesSettings in the PPRNavigator repository");
			}
			return initCommand;
		}
		
		public virtual String getWebServiceForAdapter(CATSession iSession, String adapterID)
		{
			_trace.println(new StringBuffer().append(">>WSRegisterManager<< getWebServiceForAdapter=").append(adapterID).ToString());
			// Reads the "WebService" setting tag.
			String webService = this.getValueFromTag(iSession, adapterID, "WebService");

			// The defaults for CATSetting and QueryAdapter apply when getValueFromTag
			// returned null after a read error, or "" because no value is set.
			if (webService == null || StringImpl.equals(webService, ""))
				if (StringImpl.equals(adapterID, "CATSetting"))
				{
					webService = "CATSettingAdapterServices";
				}
				else if (StringImpl.equals(adapterID, "QueryAdapter"))
				{
					webService = "QueryAdapterServices";
				}
			// Adapters other than the two defaults get "" or null back unchanged.
			return webService;
		}
		
		public virtual String getWebServiceForAdapter(String adapterID)
		{
			return this.getWebServiceForAdapter(null, adapterID);
		}
		
		[Obsolete]
		public virtual String getTreeWalkerForAdapter(CATSession iSession, String adapterID)
		{
			// Returns this fixed class name whatever the session and adapter.
			return "com.quavanex.PPRNUIBaseTree.PPRWSTreeWalker";
		}
		
		[Obsolete]
		public virtual String getMessageCatalogNameForAdapter(CATSession iSession, String iAdapter)
		{
			return PPRAdapterServices.getMessageCatalogNameForAdapter(iSession, iAdapter);
		}
		
		/// <summary>
		/// Null when there is no session or no server; otherwise the server's answer is passed
		/// through.
		/// </summary>
		public virtual String getImplPropertyForAdapter(CATSession iSession, String iAdapter, String iImplId)
		{
			String property = null;
			CATPPRNavServer server;
			server = getPPRNavServer(iSession);
			if (server != null)
				property = server.getImplPropertyForAdapter(iSession, iAdapter, iImplId);
			return property;
		}
		
		public virtual PPRNLSStringArrayIF getAdaptersSupportingAccessWidget(CATSession iSession, String iAccessWidgetID)
		{
			PPRNLSStringArrayIF adapters = null;
			CATPPRNavServer server;
			server = getPPRNavServer(iSession);
			if (server != null)
				adapters = server.getAdaptersSupportingAccessWidget(iSession, iAccessWidgetID);
			PPRNLSStringArrayIF result;
			// A missing server or a null answer becomes an empty array, so callers can iterate
			// without a null check.
			if (adapters == null)
			{
				int noAdapters = 0;
				result = new PPRNLSStringArray(new String[noAdapters]);
			}
			else
			{
				result = adapters;
			}
			return result;
		}

		public virtual PPRNLSStringArrayIF getAdaptersSupportingAccessWidgets(CATSession iSession, String[] supportedAccessWidgetIDs, String[] excludedAccessWidgetIDs)
		{
			PPRNLSStringArrayIF adapters = null;
			CATPPRNavServer server;
			server = getPPRNavServer(iSession);
			if (server != null)
				adapters = server.getAdaptersSupportingAccessWidgets(iSession, supportedAccessWidgetIDs, excludedAccessWidgetIDs);
			PPRNLSStringArrayIF result;
			if (adapters == null)
			{
				int noAdapters = 0;
				result = new PPRNLSStringArray(new String[noAdapters]);
			}
			else
			{
				result = adapters;
			}
			return result;
		}
		
		public virtual String[] getSupportedAccessWidgets(CATSession iSession, String iAdapter)
		{
			String[] accessWidgets = null;

			CATPPRNavServer server;
			server = getPPRNavServer(iSession);
			if (server != null)
				accessWidgets = server.getSupportedAccessWidgets(iSession, iAdapter);
			String[] result;
			// No session, no server or no answer gives a zero-length array instead of null.
			if (accessWidgets == null)
			{
				int noWidget = 0;
				result = new String[noWidget];
			}
			else
			{
				result = accessWidgets;
			}
			return result;
		}
		
		public virtual Hashtable getSupportedAccessWidgetsWithCommand(CATSession iSession, String iAdapter)
		{
			Hashtable accessWidgets = null;
			CATPPRNavServer server;
			server = getPPRNavServer(iSession);
			if (server != null)
				accessWidgets = server.getSupportedAccessWidgetsWithCommand(iSession, iAdapter);
			// An empty Hashtable stands in for a missing answer.
			return accessWidgets != null ? accessWidgets : new Hashtable();
		}

		public virtual Hashtable getSupportedAccessWidgetsWithCommand(CATSession iSession, String iAdapter, String iEnvironment, String iType)
		{
			Hashtable accessWidgets = null;
			CATPPRNavServer server;
			server = getPPRNavServer(iSession);
			if (server != null)
				accessWidgets = server.getSupportedAccessWidgetsWithCommand(iSession, iAdapter, iEnvironment, iType);
			return accessWidgets != null ? accessWidgets : new Hashtable();
		}

		public virtual bool isWidgetSupported(CATSession iSession, String iWidgetId, String iAdapter, String iEnvironment, String iType)
		{
			// False when no server can be reached.
			bool isSupported = false;
			CATPPRNavServer server;
			server = getPPRNavServer(iSession);
			if (server != null)
				isSupported = server.isWidgetSupported(iSession, iWidgetId, iAdapter, iEnvironment, iType);
			return isSupported;
		}
		
		public virtual String[] getSupportedAccessWidgets(CATSession iSession, String iAdapter, String iEnvironment, String iType)
		{
			String[] accessWidgets = null;
			CATPPRNavServer server;
			server = getPPRNavServer(iSession);
			if (server != null)
				accessWidgets = server.getSupportedAccessWidgets(iSession, iAdapter, iEnvironment, iType);
			String[] result;
			if (accessWidgets == null)
			{
				int noWidget = 0;
				result = new String[noWidget];
			}
			else
			{
				result = accessWidgets;
			}
			return result;
		}
		
		[JavaFlags(26)]
		private static CATPPRNavServer getPPRNavServer(CATSession iSession)
		{
			// The server is found by the name "CATPPRNavigator" in the session's environment. A
			// null session yields null, which each caller turns into its empty default.
			return iSession != null ? (CATPPRNavServer) CATServerManager.getServer(iSession.getEnv(), "CATPPRNavigator") : null;
		}
		
		public virtual Enumeration getAllAdapters()
		{
			// The keys of _sessionToken, i.e. the adapters started so far.
			return _sessionToken.keys();
		}

		public virtual void registerSessionToken(String adapterID, SessionToken sessionToken)
		{

			_trace.println(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(">>WSRegisterManager<< registerSessionToken=").append(adapterID).ToString()).append(" sessionToken=").ToString()).append(sessionToken).ToString());
			// A null ID or token is ignored without error. A token for an ID that is already
			// registered replaces the old one.
			if (adapterID != null && sessionToken != null)
			{
				_sessionToken.put(adapterID, sessionToken);
			}
		}
		
		public virtual SessionToken getSessionToken(String adapterID)
		{

			_trace.println(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(">>WSRegisterManager<< getSessionToken=").append(adapterID).ToString()).append(" SessionToken=").ToString()).append(_sessionToken.get(adapterID)).ToString());
			return ((SessionToken) _sessionToken.get(adapterID));
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void registerConnectionInfo(String adapterID, Hashtable infos)
		{
			if (_infoRegistry == null)
				_infoRegistry = new Hashtable();
			// Replaces any earlier table for the adapter. Hashtable rejects null keys and values,
			// so a null ID or table throws.
			_infoRegistry.put(adapterID, infos);
		}
		
		public virtual String getConnectionInfo(String adapterID, String key)
		{
			if (_infoRegistry == null)
				return null;
			Hashtable tempHash = (Hashtable) _infoRegistry.get(adapterID);
			// Values come back as their toString form; a missing table, adapter or key yields
			// null.
			if (tempHash != null && tempHash.get(key) != null)
				return ObjectImpl.toString(tempHash.get(key));
			return null;
		}
		
		public virtual Object getLogonProxy(String adapterID)
		{
			if (_infoRegistry == null)
				return null;
			if (_sessionToken == null)
				return null;
			// The proxy is stored in the adapter's connection-info table under the token's session
			// ID, so both registerConnectionInfo and registerSessionToken must have run for this
			// adapter.
			SessionToken lsToken = (SessionToken) _sessionToken.get(adapterID);
			Hashtable h = (Hashtable) _infoRegistry.get(adapterID);
			Object proxy = null;
			if (h != null && lsToken != null)
				proxy = h.get(lsToken.getSessionId());
			return proxy;
		}
		
		public virtual void register(String adapterID, Object data)
		{
			// Hashtable rejects null keys and values, so a null adapter ID or null data throws.
			_registry.put(adapterID, data);
		}
		
		public virtual Object getDatas(String adapterID)
		{
			return _registry.get(adapterID);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void unregister(String adapterID)
		{
			// Each map may still be null if it was never used, hence the separate checks. After
			// this call isAdapterStarted gives false for the ID.
			if (_registry != null)
				_registry.remove(adapterID);
			if (_sessionToken != null)
				_sessionToken.remove(adapterID);
			if (_infoSessionTokenRegistry != null)
				_infoSessionTokenRegistry.remove(adapterID);
			if (_infoRegistry != null)
				_infoRegistry.remove(adapterID);
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void registerTokenBasedConnectionInfo(SessionToken sessionToken, Hashtable infos)
		{
			if (_infoSessionTokenRegistry == null)
				_infoSessionTokenRegistry = new Hashtable();
			// Keyed by the token object itself, not by adapter ID.
			_infoSessionTokenRegistry.put(sessionToken, infos);
		}
		
		public virtual Object getTokenBasedConnectionInfo(SessionToken sessionToken, String key)
		{
			Object tokenCI = null;
			// A null token or key, or no table yet, gives null.
			if (sessionToken != null && _infoSessionTokenRegistry != null && key != null)
			{
				Hashtable tempHash = (Hashtable) _infoSessionTokenRegistry.get(sessionToken);
				if (tempHash != null)
					tokenCI = tempHash.get(key);
			}
			return tokenCI;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void removeTokenBasedConnectionInfo(SessionToken sessionToken)
		{
			// Removing needs the same token object or an equal one that was used to register.
			if (sessionToken != null && _infoSessionTokenRegistry != null)
				_infoSessionTokenRegistry.remove(sessionToken);
		}
		
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// Carries what the init callback needs: the caller's callback object and method name, the
		/// adapter ID, and the init command that was stacked for it.
		/// </summary>
		[JavaFlags(32), InnerAttribute()]
		public class WSInfoRegister
		{
			
			[JavaFlags(0)]
			public Object iSource;
			
			[JavaFlags(0)]
			public String adapterID;
			
			[JavaFlags(0)]
			public String call;
			
			[JavaFlags(0)]
			public String _cmdStarted;
            private WSRegisterManager _manager;

            public WSInfoRegister(WSRegisterManager manager, Object cmp, String cmd, String adapter, String method)
			{
                _manager = manager;
                ObjectImpl.getClass(manager);
				iSource = cmp;
				adapterID = adapter;
				call = method;
				_cmdStarted = cmd;
			}
			
			public virtual String getCmdStarted()
			{
				return _cmdStarted;
			}
			
			public virtual Object getSource()
			{
				return iSource;
			}
			
			public virtual String getAdapter()
			{
				return adapterID;
			}
			
			public virtual String getCall()
			{
				return call;
			}
			
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public virtual Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
