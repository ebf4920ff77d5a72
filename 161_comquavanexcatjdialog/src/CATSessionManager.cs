using Vector = java.util.Vector;
using Hashtable = java.util.Hashtable;
using CATSession = com.quavanex.catjsystem.CATSession;
using CATBrowserProperties = com.quavanex.catjsystem.CATBrowserProperties;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// The dialog side of a session (kept in its property CATJDialog.CATSessionManager): the command windows
	/// (document managers) and URL windows it opened, the browser and the clipboard.
	/// </summary>
	public class CATSessionManager
	{
		public const int CATNavigatorSessionType = 1;
		public const int HTML_DOCMGR_FRAME = 2;
		private const string PROPERTY = "CATJDialog.CATSessionManager";

		protected internal CATSession _session;
		protected internal CATBrowserProperties _browser;
		protected internal string _clipboard;
		private int _type;
		private string _restartCommand, _restartDocument;
		private bool _closeRequested;
		private Vector _windows = new Vector();
		private Hashtable _urls = new Hashtable();

		public CATSessionManager(CATBrowserProperties iBrowser, CATSession iSession, int iType)
		{
			_browser = iBrowser;
			_session = iSession;
			_type = iType;
		}

		public static CATSessionManager getSessionManager(CATSession iSession)
		{
			return iSession == null ? null : iSession.getProperty(PROPERTY) as CATSessionManager;
		}

		public static void setSessionManager(CATSession iSession, CATSessionManager iManager)
		{
			if (iManager == null)
				iSession.removeProperty(PROPERTY);
			else
				iSession.setProperty(PROPERTY, iManager);
		}

		public virtual CATSession getSession() { return _session; }
		public virtual CATBrowserProperties getBrowser() { return _browser; }
		public virtual int getSessionType() { return _type; }
		public virtual int getMode() { return _type; }
		public virtual string getClipboard() { return _clipboard; }
		public virtual void setClipboard(string iText) { _clipboard = iText; }
		public virtual void setBookmark(string iURL, string iName) { }

		/// <summary>The command (and its document) a new session starts with after a logout.</summary>
		public virtual string getRestartCommand() { return _restartCommand; }
		public virtual string getRestartDocument() { return _restartDocument; }
		public virtual void setRestart(string iCommand, string iDocument) { _restartCommand = iCommand; _restartDocument = iDocument; }

		/// <summary>Asks the session to end after the current request (its page then leads to the logout).</summary>
		public virtual void requestClose() { _closeRequested = true; }
		public virtual bool isCloseRequested() { return _closeRequested; }
		public virtual string getIconURI(string iName) { return iName; }
		public virtual string getResourceURI(string iName) { return iName; }

		/// <summary>Opens (or gives back) the command window iID; null names the main one.</summary>
		public virtual CATDocumentManager newCommandWindow(string iID, bool iAutoKill)
		{
			CATDocumentManager w = getCommandWindow(iID);
			if (w != null)
			{
				_windows.removeElement(w);
				w.requestDelayedDestruction();
			}
			w = new CATDocumentManager(null, iID == null ? "CATJDialog" : iID);
			w._session = _session;
			_windows.addElement(w);
			return w;
		}

		public virtual CATDocumentManager newCommandWindowCreated(string iID, bool iAutoKill)
		{
			return newCommandWindow(iID, iAutoKill);
		}

		public virtual CATDocumentManager getCommandWindow(string iID)
		{
			string name = iID == null ? "CATJDialog" : iID;
			for (int i = 0; i < _windows.size(); i++)
				if (((CATDocumentManager)_windows.elementAt(i)).getName() == name)
					return (CATDocumentManager)_windows.elementAt(i);
			return null;
		}

		public virtual Vector getCommandWindows() { return _windows; }

		public virtual string newURLWindow(string iID, string iURL, CATSize iDefaultSize)
		{
			if (iID == null)
				iID = "URL" + _urls.size();
			_urls.put(iID, iURL);
			return iID;
		}

		/// <summary>The widget at a full path (/window/child/...), in whichever command window holds it.</summary>
		public virtual CATDialog getDialog(string iPath)
		{
			for (int i = 0; i < _windows.size(); i++)
			{
				CATDialog d = ((CATDialog)_windows.elementAt(i)).getDialog(iPath);
				if (d != null)
					return d;
			}
			return null;
		}

		public virtual CATDialog getComponent(string iName)
		{
			return getDialog(iName);
		}
	}
}
