using System;
using Vector = java.util.Vector;
using Enumeration = java.util.Enumeration;

namespace com.quavanex.catjdialog
{
	/// <summary>
	/// Runs commands: widgets (its children) made from a command name or class and stacked, the top one active.
	/// A command name is a class (or the environment value CATJdgCommand.&lt;name&gt; names it), built with
	/// (parent, name). Its document is the string it was started on.
	/// </summary>
	public partial class CATDocumentManager : CATDialog
	{
		public const int INFORMATION = 0;
		public const int WARNING = 1;
		public const int ERROR = 2;
		public const int CONFIRMATION = 3;

		/// <summary>A started command: its widget, the name it was asked by and its document.</summary>
		public class Command
		{
			public CATDialog _command;
			public string _name;
			public string _document;

			public Command(CATDialog iCommand, string iName, string iDocument)
			{
				_command = iCommand; _name = iName; _document = iDocument;
			}
		}

		protected internal Vector _stack = new Vector();
		protected internal string _activeCommand;
		internal CATCallbackSource _pageHookup = new CATCallbackSource();
		internal CATRecord _record = new CATRecord();
		private CATNotification _activeCommandChanged = new CATNotification("ActiveCommandChanged");
		private string _pageID;
		private bool _terminated;

		public CATDocumentManager(CATDialog iParent, string iName) : base(iParent, iName) { }

		/// <summary>The document manager that holds a widget (the widget itself if it is one).</summary>
		public static CATDocumentManager getDocumentManager(CATDialog iDialog)
		{
			for (CATDialog d = iDialog; d != null; d = d.getParent())
				if (d is CATDocumentManager)
					return (CATDocumentManager)d;
			return null;
		}

		private static Command findCommand(CATDialog iDialog)
		{
			for (CATDialog d = iDialog; d != null; d = d.getParent())
			{
				CATDocumentManager m = d.getParent() as CATDocumentManager;
				if (m != null)
					for (int i = 0; i < m._stack.size(); i++)
						if (((Command)m._stack.elementAt(i))._command == d)
							return (Command)m._stack.elementAt(i);
			}
			return null;
		}

		/// <summary>The document the command holding a widget was started on.</summary>
		public static string getDocument(CATDialog iDialog)
		{
			Command c = findCommand(iDialog);
			return c == null ? null : c._document;
		}

		public static string getCommandName(CATDialog iDialog)
		{
			Command c = findCommand(iDialog);
			return c == null ? null : c._name;
		}

		public virtual CATNotification getActiveCommandChangedNotification() { return _activeCommandChanged; }

		public virtual string _internalGetPageID()
		{
			if (_pageID == null)
				_pageID = CATPrivate.getGeneratedID(getSession());
			return _pageID;
		}

		/// <summary>Builds a command's widget under this manager; null when no class answers the name.</summary>
		protected internal virtual CATDialog createCommand(java.lang.Class iClass, string iName)
		{
			string name = getChild(iName) == null ? iName : CATPrivate.getFreeChildrenName(this, iName);
			Type t = java.lang.Class.ToType(iClass);
			return (CATDialog)Activator.CreateInstance(t, new object[] { this, name });
		}

		/// <summary>Starts a command and puts it on top of the stack.</summary>
		public virtual object _addCommand(string iCommand, string iDocument)
		{
			string className = getSession() == null ? iCommand : getSession().getEnv().getValue("CATJdgCommand." + iCommand, iCommand);
			java.lang.Class c;
			try
			{
				c = java.lang.Class.forName(className);
			}
			catch (java.lang.ClassNotFoundException)
			{
				return null;
			}
			return _addCommand(c, iDocument, iCommand);
		}

		public virtual object _addCommand(java.lang.Class iClass, string iDocument, string iCommandName)
		{
			if (iCommandName == null)
				iCommandName = CATPrivate.getShortClassName(iClass);
			CATDialog d = createCommand(iClass, iCommandName);
			Command cmd = new Command(d, iCommandName, iDocument);
			_stack.addElement(cmd);
			d.refresh(d.getDocumentChangedNotification());
			_internalSetActiveCommand(null, d.getName());
			return cmd;
		}

		public virtual void _removeCommand(CATDialog iCommand)
		{
			for (int i = _stack.size() - 1; i >= 0; i--)
				if (((Command)_stack.elementAt(i))._command == iCommand)
					_stack.removeElementAt(i);
			iCommand.requestDelayedDestruction();
			CATDialog top = getActiveStackCommand();
			_internalSetActiveCommand(null, top == null ? null : top.getName());
		}

		public virtual void _removeCommand(string iName)
		{
			CATDialog d = getChild(iName);
			if (d != null)
				_removeCommand(d);
		}

		public virtual void _removeAllCommands()
		{
			while (_stack.size() > 0)
				_removeCommand(((Command)_stack.lastElement())._command);
		}

		public virtual CATDialog getActiveStackCommand()
		{
			return _stack.size() == 0 ? null : ((Command)_stack.lastElement())._command;
		}

		/// <summary>The top of the stack (read here, not through getActiveStackCommand, which a container may answer with this).</summary>
		public virtual CATDialog getActiveCommand()
		{
			return _stack.size() == 0 ? null : ((Command)_stack.lastElement())._command;
		}

		public virtual CATDialog getCommand() { return getActiveCommand(); }

		/// <summary>True once the manager (a command window) is destroyed.</summary>
		public virtual bool isTerminated() { return _terminated; }

		public override void requestDelayedDestruction()
		{
			_terminated = true;
			base.requestDelayedDestruction();
		}

		public virtual Enumeration getAccessibleCommands()
		{
			Vector v = new Vector();
			for (int i = 0; i < _stack.size(); i++)
				v.addElement(((Command)_stack.elementAt(i))._command);
			return v.elements();
		}

		public virtual bool hasAccessibleCommands() { return _stack.size() > 0; }

		public virtual void setActiveCommand(string iName) { _internalSetActiveCommand(null, iName); }

		/// <summary>Makes a started command the active one and tells the listeners (now, or through the list).</summary>
		public virtual bool _internalSetActiveCommand(CATNotificationList iNotifications, string iName)
		{
			if (Equals(iName, _activeCommand))
				return false;
			_activeCommand = iName;
			if (iNotifications != null)
				iNotifications.add(this, _activeCommandChanged);
			else
				sendNotification(_activeCommandChanged);
			return true;
		}

		public virtual bool _internalCloseCommand(CATNotificationList iNotifications, string iName)
		{
			CATDialog d = getChild(iName);
			if (d == null)
				return false;
			_removeCommand(d);
			return true;
		}

		public virtual bool _internalCloseAll(CATNotificationList iNotifications)
		{
			_removeAllCommands();
			return true;
		}

		/// <summary>Asks the page first (CATActivateNotification); a page that does not take it runs the command here.</summary>
		public virtual CATDialog activate(string iCommand, string iDocument)
		{
			CATPrivate.CATActivateNotification n = new CATPrivate.CATActivateNotification(iCommand, false, iDocument, null);
			CATCallbackSource page = CATPrivate.getPageHookup(this);
			if (page != this)
				page.sendNotification(n);
			return n.isConsumed() ? n.getCommandInstance() : _internalDoActivate(true, iCommand, iDocument);
		}

		/// <summary>Replaces the running commands by a new one.</summary>
		public virtual CATDialog _internalDoActivate(bool iRecord, string iCommand, string iDocument)
		{
			_removeAllCommands();
			Command c = (Command)_addCommand(iCommand, iDocument);
			return c == null ? null : c._command;
		}

		public virtual CATDialog stack(string iCommand, string iDocument)
		{
			return _internalDoStack(true, iCommand, iDocument);
		}

		public virtual CATDialog stack(java.lang.Class iClass, string iDocument)
		{
			CATPrivate.CATStackFromClassNotification n = new CATPrivate.CATStackFromClassNotification(iClass, iDocument, null);
			CATCallbackSource page = CATPrivate.getPageHookup(this);
			if (page != this)
				page.sendNotification(n);
			return n.isConsumed() ? n.getCommandInstance() : _internalDoStack(true, false, iClass, iDocument, null);
		}

		public virtual CATDialog stackReplace(string iCommand, string iDocument)
		{
			_internalDoUnstack(false);
			return stack(iCommand, iDocument);
		}

		public virtual CATDialog _internalDoStack(bool iCheck, string iCommand, string iDocument)
		{
			Command c = (Command)_addCommand(iCommand, iDocument);
			return c == null ? null : c._command;
		}

		public virtual CATDialog _internalDoStack(bool iCheck, bool iInStacker, java.lang.Class iClass, string iDocument, string iCommandName)
		{
			return ((Command)_addCommand(iClass, iDocument, iCommandName))._command;
		}

		public virtual void unstack() { _internalDoUnstack(true); }

		/// <summary>Ends the top command; false when none runs.</summary>
		public virtual bool _internalDoUnstack(bool iCheck)
		{
			CATDialog top = getActiveStackCommand();
			if (top == null)
				return false;
			_removeCommand(top);
			return true;
		}

		public virtual bool unstackAll()
		{
			bool any = _stack.size() > 0;
			_removeAllCommands();
			return any;
		}

		public virtual void clearEmptyStacks() { }
		public virtual bool allowsViews() { return false; }
		public virtual CATDialog stackView(string iCommand, string iDocument) { return stack(iCommand, iDocument); }
		public virtual CATDialog stackView(java.lang.Class iClass, string iDocument) { return stack(iClass, iDocument); }
		public virtual bool isChildDisplayed(CATDialog iChild) { return _activeCommand == null ? getActiveCommand() == iChild : _activeCommand == iChild.getName(); }
		public virtual bool displayChild(CATDialog iChild) { return isChildDisplayed(iChild); }
		public virtual bool isClosable(string iCommandName) { return true; }
		public virtual bool isMultiClosable() { return false; }
		public virtual string getCommandTitle(CATDialog iCommand) { return iCommand.getTitle() != null ? iCommand.getTitle() : iCommand.getName(); }

		/// <summary>Shows a message (INFORMATION, WARNING, ERROR or CONFIRMATION) as a box stacked on this manager.</summary>
		public virtual CATDialogBox MessageBox(string iTitle, string iMessage, int iType)
		{
			CATDialogBox box = new CATDialogBox(this, CATPrivate.getFreeChildrenName(this, "MessageBox"));
			box.setTitle(iTitle);
			box.setMessage(iMessage);
			box.setType(iType);
			_stack.addElement(new Command(box, "MessageBox", null));
			_internalSetActiveCommand(null, box.getName());
			return box;
		}

		public virtual void _internalRecordState(CATRecord iRecord, bool iRecursive) { }
	}
}
