using System;
using Hashtable = java.util.Hashtable;
using CATSession = com.quavanex.catjsystem.CATSession;
using CATUtilities = com.quavanex.catjsystem.CATUtilities;

namespace com.quavanex.catjdialog
{
	/// <summary>The framework's internal services: the refresh notifications the renderers listen to, the page
	/// of a widget, the hooks around the processing of a request, names and resources.</summary>
	public class CATPrivate
	{
		public static readonly CATNotification _refreshSelection = new CATNotification("RefreshSelection");
		public static readonly CATNotification _refreshTitle = new CATNotification("RefreshTitle");
		public static readonly CATNotification _refreshState = new CATNotification("RefreshState");
		public static readonly CATNotification _refreshContent = new CATNotification("RefreshContent");
		public static readonly CATNotification _refreshUrl = new CATNotification("RefreshUrl");
		public static readonly CATNotification _refreshImage = new CATNotification("RefreshImage");
		public static readonly CATNotification _refreshVisibility = new CATNotification("RefreshVisibility");
		public static readonly CATNotification _refreshTree = new CATNotification("RefreshTree");
		public static readonly CATNotification _refreshText = new CATNotification("RefreshText");
		public static readonly CATNotification _refreshScrollbar = new CATNotification("RefreshScrollbar");
		public static readonly CATNotification _refreshModel = new CATNotification("RefreshModel");
		private static readonly CATNotification _beforeEvents = new CATNotification("BeforeEventProcessing");
		private static readonly CATNotification _endOfEvents = new CATNotification("EndOfEventProcessing");
		private static Hashtable _envCache = new Hashtable();
		private static int _ids;

		/// <summary>Asks the page to start a command (stacked or not) on a document; who takes it sets the instance and consumes it.</summary>
		public class CATActivateNotification : CATNotification
		{
			private string _command, _document;
			private bool _stack;
			private CATDialog _instance;
			private bool _consumed;

			public CATActivateNotification(string iCommand, bool iStack, string iDocument, CATDialog iInstance)
			{
				_command = iCommand; _stack = iStack; _document = iDocument; _instance = iInstance;
			}

			public virtual string getCommand() { return _command; }
			public virtual string getDocument() { return _document; }
			public virtual bool isStack() { return _stack; }
			public virtual CATDialog getCommandInstance() { return _instance; }
			public virtual void setCommandInstance(CATDialog iInstance) { _instance = iInstance; }
			public virtual void consume() { _consumed = true; }
			public virtual bool isConsumed() { return _consumed; }
		}

		/// <summary>Asks the page to stack a command of a given class on a document.</summary>
		public class CATStackFromClassNotification : CATNotification
		{
			private java.lang.Class _class;
			private string _document, _commandName;
			private CATDialog _instance;
			private bool _consumed;

			public CATStackFromClassNotification(java.lang.Class iClass, string iDocument, string iCommandName)
			{
				_class = iClass; _document = iDocument; _commandName = iCommandName;
			}

			public virtual java.lang.Class getCommandClass() { return _class; }
			public virtual string getDocument() { return _document; }
			public virtual string getCommandName() { return _commandName; }
			public virtual CATDialog getCommandInstance() { return _instance; }
			public virtual void setCommandInstance(CATDialog iInstance) { _instance = iInstance; }
			public virtual void consume() { _consumed = true; }
			public virtual bool isConsumed() { return _consumed; }
		}

		/// <summary>The outermost document manager above a widget (the page), or null.</summary>
		public static CATDocumentManager getTopDocMgr(CATDialog iDialog)
		{
			CATDocumentManager top = null;
			for (CATDialog d = iDialog; d != null; d = d.getParent())
				if (d is CATDocumentManager)
					top = (CATDocumentManager)d;
			return top;
		}

		/// <summary>Where the page's commands ask for activation (CATActivateNotification...).</summary>
		public static CATCallbackSource getPageHookup(CATDialog iDialog)
		{
			CATDocumentManager top = getTopDocMgr(iDialog);
			return top != null ? top._pageHookup : iDialog;
		}

		public static bool areInSamePage(CATDialog iA, CATDialog iB)
		{
			return getTopDocMgr(iA) == getTopDocMgr(iB);
		}

		public static bool isChildOf(CATDialog iChild, CATDialog iParent)
		{
			for (CATDialog d = iChild; d != null; d = d.getParent())
				if (d == iParent)
					return true;
			return false;
		}

		public static int countChildren(CATDialog iDialog)
		{
			return iDialog == null ? 0 : iDialog._children.size();
		}

		/// <summary>iPrefix followed by the first number that no child of iParent is named with.</summary>
		public static string getFreeChildrenName(CATDialog iParent, string iPrefix)
		{
			int i = 0;
			while (iParent.getChild(iPrefix + i) != null)
				i++;
			return iPrefix + i;
		}

		public static string getRootName(CATDialog iDialog)
		{
			return iDialog.getRoot().getName();
		}

		public static string getShortClassName(java.lang.Class iClass)
		{
			string n = iClass.getName();
			return n.Substring(n.LastIndexOf('.') + 1);
		}

		/// <summary>The message catalog of a widget: the one set on it or a parent, else the class name of the nearest widget (itself or a parent) written outside this framework.</summary>
		public static string getMessageCatalog(CATDialog iDialog)
		{
			for (CATDialog d = iDialog; d != null; d = d.getParent())
			{
				if (d._messageCatalog != null)
					return d._messageCatalog;
				for (Type t = d.GetType(); t != typeof(CATDialog); t = t.BaseType)
					if (t.Namespace != typeof(CATDialog).Namespace)
						return t.Name;
			}
			return null;
		}

		public static string getGeneratedID(CATSession iSession)
		{
			return DateTime.UtcNow.Ticks.ToString("x") + (++_ids);
		}

		/// <summary>A boolean environment value, read once.</summary>
		public static bool getCachedBooleanEnv(string iName, bool iDefault)
		{
			object v = _envCache.get(iName);
			if (v == null)
			{
				CATSession s = CATSession.getCurrentSession();
				string value = s == null ? null : s.getEnv().getValue(iName, null);
				v = value == null ? iDefault : "true".Equals(value, StringComparison.OrdinalIgnoreCase);
				_envCache.put(iName, v);
			}
			return (bool)v;
		}

		/// <summary>A file of the install path (CATInstallPath), as text.</summary>
		public static java.io.Reader getResource(CATSession iSession, string iPath)
		{
			java.io.File f = CATUtilities.searchFile(iSession.getEnv().getValue("CATInstallPath", null), iPath);
			if (f == null)
				throw new java.io.FileNotFoundException(iPath);
			return new java.io.InputStreamReader(new java.io.FileInputStream(f), "UTF-8");
		}

		private static CATCallbackSource getHooks(CATSession iSession)
		{
			CATCallbackSource hooks = iSession.getVolatileProperty("CATJDialog.EventProcessing") as CATCallbackSource;
			if (hooks == null)
			{
				hooks = new CATCallbackSource();
				iSession.setVolatileProperty("CATJDialog.EventProcessing", hooks);
			}
			return hooks;
		}

		/// <summary>Calls once, at the end of the current request's event processing, iTarget.iMethod(null, notification, iData).</summary>
		public static void registerToEndOfEventProcessing(CATSession iSession, object iTarget, string iMethod, object iData)
		{
			getHooks(iSession).addCallback(_endOfEvents, iTarget, iMethod, iData);
		}

		public static void fireBeforeEventProcessing(CATSession iSession, CATNotificationList iList)
		{
			getHooks(iSession).sendNotification(_beforeEvents);
		}

		public static void fireEndOfEventProcessing(CATSession iSession)
		{
			CATCallbackSource hooks = getHooks(iSession);
			iSession.removeVolatileProperty("CATJDialog.EventProcessing");
			hooks.sendNotification(_endOfEvents);
		}
	}
}
