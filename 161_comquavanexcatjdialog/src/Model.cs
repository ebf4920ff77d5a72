using Vector = java.util.Vector;
using Hashtable = java.util.Hashtable;
using Enumeration = java.util.Enumeration;
using CATSession = com.quavanex.catjsystem.CATSession;

namespace com.quavanex.catjdialog
{
	/// <summary>The session's notification bus: components that are not widgets of one tree meet here.</summary>
	public class CATHookup : CATCallbackSource
	{
		public static CATHookup getHookup(CATSession iSession)
		{
			CATHookup h = iSession.getVolatileProperty("CATJDialog.CATHookup") as CATHookup;
			if (h == null)
			{
				h = new CATHookup();
				iSession.setVolatileProperty("CATJDialog.CATHookup", h);
			}
			return h;
		}
	}

	/// <summary>Where a widget stands in its parent's grid: cell, span, justification and fill (CATPosition values).</summary>
	public class GC
	{
		public int x, y, w, h, justification, fill;

		public GC(int iX, int iY, int iW, int iH, int iJustification, int iFill)
		{
			x = iX; y = iY; w = iW; h = iH; justification = iJustification; fill = iFill;
		}
	}

	/// <summary>A command of a toolbar or menu fired.</summary>
	public class CATToolbarCommandNotification : CATNotification
	{
		private string _command;

		public CATToolbarCommandNotification(string iName) : base(iName) { }

		public virtual string getCommand() { return _command; }
		public virtual void set(string iCommand) { _command = iCommand; }
	}

	/// <summary>A menu command chosen: its id and the context the menu was opened on.</summary>
	public class CATMenuNotification : CATNotification
	{
		private string _command;
		private object _context;

		public CATMenuNotification(string iName) : base(iName) { }

		public virtual string getCommand() { return _command; }
		public virtual object getContext() { return _context; }
		public virtual void set(object iContext, string iCommand) { _context = iContext; _command = iCommand; }
	}

	/// <summary>A tree node (by key path) to refresh; every one matches the others, whatever its node.</summary>
	public class CATNodeRefreshNotification : CATNotification
	{
		private string[] _keyPath;

		public CATNodeRefreshNotification(string iName) : base(iName) { }

		public CATNodeRefreshNotification(string iName, string[] iKeyPath) : base(iName) { _keyPath = iKeyPath; }

		public virtual string[] getKeyPath() { return _keyPath; }
	}

	/// <summary>A menu model whose items can be disabled.</summary>
	public interface CATMenuModelDisabledEx
	{
		bool isDisabled(string iCommandID, object iContext);
	}

	/// <summary>The items of a menu or toolbar (ids; a null id asks for the top level), their labels, icons and checks.</summary>
	public interface CATMenuModel
	{
		Enumeration getItems(string iCommandID, object iContext);
		string getItemLabel(string iCommandID, object iContext);
		string getItemIcon(string iCommandID, object iContext);
		bool isSubMenu(string iCommandID, object iContext);
		bool isCheckBox(string iCommandID, object iContext);
		bool isChecked(string iCommandID, object iContext);
	}

	/// <summary>A widget with a context menu: the menu for a context, and the notification its commands fire.</summary>
	public interface CATIMenuProvider
	{
		CATMenuModel getMenu(object iContext);
		CATMenuNotification getMenuNotification();
	}

	/// <summary>A widget that fires its menu commands itself.</summary>
	public interface CATIMenuFirer
	{
		void _internalFireCommand(object iContext, string iCommandID);
	}

	public interface CATIToolbarHolder
	{
		CATMenuModel getToolbar();
		CATNotification getToolbarNotification();
		void _internalActivateToolbar(CATNotificationList iNotifications, string iItem);
	}

	public interface CATIContainerDialog
	{
		CATDialog getContent();
	}

	public interface CATICmdButtons
	{
		CATDialog getCmdButtons();
	}

	public interface CATITitleDialog
	{
		string getTitle();
	}

	public interface CATIDefaultButton
	{
		CATButton getDefaultButton();
	}

	/// <summary>Gives the text a widget shows for one of its values.</summary>
	public interface CATITranslator
	{
		string translate(CATDialog iDialog, string iValue);
	}

	/// <summary>Sizes widgets for a layout.</summary>
	public interface CATIDialogSizer
	{
		CATSize getSize(object iDialog);
	}

	/// <summary>A renderer that lays widgets out.</summary>
	public interface CATILayoutWidgetRenderer
	{
	}

	/// <summary>Told of a portal session's start and end.</summary>
	public interface CATIPortalLifeCycleListener
	{
		void onCreatePortal(com.quavanex.catjsystem.CATSession iSession, CATDialog iCommand, string[] iGroups);
		void onDestroyPortal(com.quavanex.catjsystem.CATSession iSession, CATDialog iCommand, string[] iGroups);
	}

	/// <summary>A part of an uploaded form.</summary>
	public interface CATIUploadSupport
	{
	}

	/// <summary>The events of a page recorded in their order: the widget's path, the event and its parameters.</summary>
	public class CATRecord
	{
		private Vector _events = new Vector();

		public virtual void addEvent(CATDialog iDialog, string iEvent, object[] iParameters)
		{
			_events.addElement(new object[] { iDialog.getPath(), iEvent, iParameters });
		}

		public virtual Vector getEvents() { return _events; }
	}
}
