/*
 * Keeps a tab page's selection in step with focus requests from widgets inside its tabs.
 * initEAppsGroup rebuilds the tabs, then initFocusProviders walks each tab frame, finds the first
 * descendant implementing PPRFocusInterface, subscribes onFocusRequired to it and records
 * provider-to-frame in _focusProviders. When a provider raises its focus notification,
 * onFocusRequired looks up its frame and selects that tab by name. setSettingsPath triggers a
 * rebuild, close tears everything down, and the static getMainDialogInstanceOf overloads do the
 * depth-first search of the dialog tree.
 */
using java.util;

using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.dialog
{
	public partial class PPRFocusController : CATUserDialog, com.quavanex.catjsystem.CATISessionListener
	{
		private const string COMPONENT_NAME = "PPREAppsGroup";
		private static CATIMonitor _trace = CATMonitorServices.createMonitor(COMPONENT_NAME);
		public CATTabPage mainTabPage = null;
		/// <summary>
		/// Maps each subscribed focus provider to the tab frame holding it; it is created on the
		/// first provider found, so it stays null when no tab holds one.
		/// </summary>
		private Hashtable _focusProviders = null;
		private string _settingsPath = null;
		public PPRFocusController(CATDialog iParent, string iName)
            : base(iParent, iName, COMPONENT_NAME)
        {}
		public PPRFocusController()
		{}

		/// <summary>
		/// Does nothing until mainTabPage is set. The new-child callback is detached while the tabs
		/// are rebuilt, so onNewChild does not rescan providers during the rebuild; it is
		/// reattached afterwards and one full scan follows.
		/// </summary>
		void initEAppsGroup(com.quavanex.catjsystem.CATSession session)
		{
			PPRFocusController qi_this = this;
			if (mainTabPage != null)
				{
				mainTabPage.removeCallback(mainTabPage.getNewChildNotification(),this,"onNewChild",null);
				qi_this.cleanupFocusProviders();
				qi_this.clearMainTabPage();
				qi_this.buildExplorerTabs(session);
				mainTabPage.addCallback(mainTabPage.getNewChildNotification(),this,"onNewChild",null);
				qi_this.initFocusProviders();
				}
		}
		/// <summary>
		/// Detaches the new-child callback before the page is destroyed, then drops the page and
		/// the provider map so later calls see null.
		/// </summary>
		public virtual void close(com.quavanex.catjsystem.CATSession session)
		{
			if (mainTabPage != null)
				{
				mainTabPage.removeCallback(mainTabPage.getNewChildNotification(),this,"onNewChild",null);			
				_trace.traceText( "Close session event");
				mainTabPage.requestDestruction();
				}
			mainTabPage = null;
			if (_focusProviders!=null)
				_focusProviders.clear();
			_focusProviders = null;
		}

		public virtual void setSettingsPath(string settingsPath)
		{
			PPRFocusController qi_this = this;
			_trace.traceText("****************** setDirectory="+settingsPath);
			_settingsPath = settingsPath;
			// Prefers this dialog's own session and falls back to the current session when it has
			// none.
			if (this.getSession()!=null)
				qi_this.initEAppsGroup(this.getSession());
			else
				qi_this.initEAppsGroup(CATSession.getCurrentSession());
		}

		public virtual string getSettingsPath()
		{
			_trace.traceText("****************** getSettingsPath="+_settingsPath);
			return _settingsPath;
		}

		private void clearMainTabPage()
		{
			for (Enumeration qi_enum = mainTabPage.getTabs();qi_enum!=null && qi_enum.hasMoreElements();)
				mainTabPage.removeAndDestroyTab((string)qi_enum.nextElement());
		}

		public virtual void onNewChild(CATDialog iSource, CATNotification iNotification, object iData)
		{
			PPRFocusController qi_this = this;
			qi_this.initFocusProviders();
		}

		/// <summary>
		/// iSource is the provider that raised the notification; a provider not in the map leaves
		/// the selection unchanged.
		/// </summary>
		public virtual void onFocusRequired(CATDialog iSource, CATNotification iNotification, object iData)
		{
			CATDialog qi_tabFrame = (CATDialog) _focusProviders.get(iSource);
			_trace.traceText("PPRFocusController onFocusRequired.iSource="+iSource);
			_trace.traceText("PPRFocusController onFocusRequired.tabFrame="+qi_tabFrame);
			if (qi_tabFrame!=null)
				mainTabPage.setSelection(qi_tabFrame.getName());
		}

		private void initFocusProviders()
		{
			PPRFocusController qi_this = this;
			if (mainTabPage != null)
				{
				// Unsubscribes providers from the previous scan first, so rescanning after each
				// new child never registers one twice.
				qi_this.cleanupFocusProviders();
				Enumeration qi_enum = mainTabPage.getChildren();
				if (qi_enum!=null)
					{
					CATDialog qi_tabFrame=null;
					PPRFocusInterface qi_focusProvider=null;
					while (qi_enum.hasMoreElements())
						{
						qi_tabFrame = (CATDialog) qi_enum.nextElement();
						_trace.traceText("PPRFocusController initFocusProviders.tabFrame="+qi_tabFrame);
						// Only the first provider found depth-first in each frame is subscribed.
						qi_focusProvider = getMainWidgetDialog(qi_tabFrame);
						_trace.traceText("PPRFocusController initFocusProviders.focusProvider="+qi_focusProvider);
						if (qi_focusProvider!=null)
							{
							qi_focusProvider.addCallback(qi_focusProvider.getFocusNotification(),this,"onFocusRequired", null);
							if (_focusProviders==null)
								_focusProviders = new Hashtable();
							_focusProviders.put(qi_focusProvider,qi_tabFrame);
							}
						}
					}
				}
		}
		private void cleanupFocusProviders()
		{
			if (_focusProviders!=null)
				{
				PPRFocusInterface qi_focusProvider=null;
				// The update step runs after each assignment, so every key is fetched and then
				// unsubscribed; an empty map skips both.
				for (Enumeration qi_enum = _focusProviders.keys(); qi_enum.hasMoreElements(); qi_focusProvider.removeCallback(qi_focusProvider.getFocusNotification(),this,"onFocusRequired",null))
					qi_focusProvider = (PPRFocusInterface) qi_enum.nextElement();
				_focusProviders.clear();
				}
		}
		public static CATTabPage getMainTabPage(CATDialog iDialog)
		{
		return (CATTabPage)getMainDialogInstanceOf(iDialog,"com.quavanex.catjdialog.CATTabPage");
		}
		public static PPRFocusInterface getMainWidgetDialog(CATDialog iDialog)
		{
		return (PPRFocusInterface) getMainDialogInstanceOf(iDialog,"com.quavanex.PPRNBregistry.dialog.interfaces.PPRFocusInterface");
		}
		/// <summary>
		/// If the class name cannot be loaded, the stack trace is printed and null is returned.
		/// </summary>
		public static CATDialog getMainDialogInstanceOf(CATDialog iDialog, string className)
		{
			CATDialog qi_result = null;
			try
				{
				java.lang.Class qi_searchedClass = java.lang.Class.forName(className);			
				qi_result = getMainDialogInstanceOf(iDialog,qi_searchedClass);
				}
			catch (java.lang.ClassNotFoundException qi_cNFE)
				{
				qi_cNFE.printStackTrace();
				}
			return qi_result;
		}
		public static CATDialog getMainDialogInstanceOf(CATDialog iDialog, java.lang.Class searchedClass)
		{
			CATDialog qi_result = null;

			if (searchedClass.isInstance(iDialog))
				qi_result = iDialog;
			else
				qi_result = getMainDialogInstanceOf(iDialog.getChildren(),searchedClass);
			return qi_result;
		}
		/// <summary>
		/// Pre-order search: each child's subtree is searched before the next sibling, stopping at
		/// the first match; a null or empty enumeration or no match gives null.
		/// </summary>
		private static CATDialog getMainDialogInstanceOf(Enumeration iDialogs, java.lang.Class searchedClass)
		{
			CATDialog qi_result = null;
			
			if (iDialogs!=null && iDialogs.hasMoreElements())
				while (iDialogs.hasMoreElements() && qi_result==null)
					{
					CATDialog qi_child = (CATDialog) iDialogs.nextElement();
					_trace.traceText("child="+qi_child);
					if (searchedClass.isInstance(qi_child))
						qi_result = qi_child;
					else
						qi_result = getMainDialogInstanceOf(qi_child.getChildren(),searchedClass);
					}
			return qi_result;
		}
	}
}
