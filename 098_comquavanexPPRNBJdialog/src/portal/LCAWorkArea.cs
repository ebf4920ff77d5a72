/*
 * Manages a page area made of two command containers: a persistent one named "CmdArea" and a
 * transient one named "StackArea". The work area subscribes to its parent's page hookup for
 * activate and stack-from-class notifications and routes each one to addPersistent or
 * addTransient. It stores the resulting instance on the notification and consumes it, and it
 * removes both callbacks when it is destroyed. Each area's visibility is written as a session
 * property keyed by the area's path. The transient container keeps a list of stacks with one
 * current stack, opens a new stack for each view and rotates among them for previous and next
 * navigation. The persistent container sends all stacking back to the work area's transient side.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjsystem.catjsymonitor;
using CATPrivate = com.quavanex.catjdialog.CATPrivate;
using java.lang;
using java.util;
using StringImpl = com.ms.vjsharp.lang.StringImpl;
using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;

namespace com.quavanex.PPRNBJdialog.portal
{
	public class LCAWorkArea : CATDialog
	{
		public LCAWorkArea(CATDialog iParent, string iName) : base(iParent, iName)
		{
			// The persistent container is created directly, while the transient one comes from a
			// virtual factory, so a subclass can supply a container without multiple stacks;
			// addTransient checks the container's type on every call.
			_persistentCmdContainer = new LCAWorkArea.LCAPersistentCmdContainer(this, this, "CmdArea");
			_transientCmdContainer = createTransientCmdContainer("StackArea");
			CATCallbackSource pageHookup = CATPrivate.getPageHookup(iParent);
			// The hookup is kept because onDestroy must remove the callbacks from this same source
			// even if the parent changes later.
			_pageHookup = pageHookup;
			pageHookup.addCallback(new CATPrivate.CATActivateNotification(null, true, null, null), this, "onActivate", null);
			pageHookup.addCallback(new CATPrivate.CATStackFromClassNotification(null, null, null), this, "onStackFromClass", null);
			// Listening for its own destruction makes sure the page-hookup callbacks, which name
			// this object, are removed when it goes away.
			addCallback(getDestroyNotification(), this, "onDestroy", null);
		}
		/// <summary>
		/// Builds the same class name as LCAPortal.getExtensionClass, so extensions of the portal
		/// and of the work area resolve in the same package scheme.
		/// </summary>
		public override string getExtensionClass(string iClass, string iExtension)
		{
			string extras = new StringBuffer().append(StringImpl.substring(iClass, StringImpl.lastIndexOf(iClass, '.') + 1)).append("_").ToString();
			extras = new StringBuffer().append(extras).append(iExtension).ToString();
			return new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("com.quavanex.PPRNBJdialog.portal.").append(iExtension).ToString()).append(".").ToString()).append(extras).ToString();
		}
		public virtual LCACommandContainer createTransientCmdContainer(string iName)
		{
			return new LCAWorkArea.LCATransientStackContainer(this, this, iName);
		}
		public virtual void onDestroy(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATCallbackSource pageHookup = _pageHookup;
			pageHookup.removeCallback(new CATPrivate.CATActivateNotification(null, true, null, null), this, "onActivate", null);
			pageHookup.removeCallback(new CATPrivate.CATStackFromClassNotification(null, null, null), this, "onStackFromClass", null);
		}
		public virtual CATDialog getPersistentArea()
		{
			return _persistentCmdContainer;
		}
		public virtual CATDialog getTransientArea()
		{
			return _transientCmdContainer;
		}
		public virtual void onActivate(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATPrivate.CATActivateNotification notification = (CATPrivate.CATActivateNotification)iNotification;
			// A notification that is not a stack request becomes a closable persistent command;
			// the instance stored on the notification is null if the container created nothing.
			CATDialog cmdInstance = !notification.isStack() ? addPersistent(notification.getCommand(), notification.getDocument()) : addTransient(notification.getCommand(), notification.getDocument());
			notification.setCommandInstance(cmdInstance);
			notification.consume();
		}
		public virtual void onStackFromClass(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATPrivate.CATStackFromClassNotification notification = (CATPrivate.CATStackFromClassNotification)iNotification;
			CATDialog cmdInstance = addTransient(notification.getCommandClass(), notification.getDocument());
			notification.setCommandInstance(cmdInstance);
			notification.consume();
		}
		private bool _internalSetAreaVisibility(CATDialog iArea, bool iDisplay)
		{
			// The key is the area's path followed by "@VISIBILITY", and the value is the string
			// form of the flag, "true" or "false"; the method always returns true.
			getSession().setProperty(new StringBuffer().append(iArea.getPath()).append("@VISIBILITY").ToString(), StringImpl.valueOf(iDisplay));
			return true;
		}
		public virtual bool displayChild(CATDialog iChild)
		{
			return this._internalSetAreaVisibility(iChild, true);
		}
		public virtual CATDialog addPersistent(string iCommand, string iDocument)
		{
			return addPersistent(iCommand, iDocument, true);
		}
		public virtual CATDialog addPersistent(string iCommand, string iDocument, bool iClosable)
		{
			// Straight to the container: its activate would ask the page, that is this work area, again.
			CATDialog activeCommand = _persistentCmdContainer._internalDoActivate(true, iCommand, iDocument);
			// The name is registered as unclosable only when a command was actually created;
			// repeated calls append it again, which isClosable tolerates.
			if (activeCommand != null && !iClosable)
			{
				this._persistentCmdContainer.setUnclosable(activeCommand.getName());
			}
			return activeCommand;
		}
		public virtual CATDialog addTransient(string iCommand, string iDocument)
		{
			// With the default LCATransientStackContainer, allowsViews is always true, so every
			// transient command goes through stackView and opens a new stack whenever the current
			// stack is not empty.
			if (_transientCmdContainer is LCAMultiStackIF && ((LCAMultiStackIF)_transientCmdContainer).allowsViews())
			{
				return ((LCAMultiStackIF)_transientCmdContainer).stackView(iCommand, iDocument);
			}
			return _transientCmdContainer.stack(iCommand, iDocument);
		}
		public virtual CATDialog addTransient(java.lang.Class iClass, string iDocument)
		{
			if (_transientCmdContainer is LCAMultiStackIF && ((LCAMultiStackIF)_transientCmdContainer).allowsViews())
			{
				return ((LCAMultiStackIF)_transientCmdContainer).stackView(iClass, iDocument);
			}
			return _transientCmdContainer.stack(iClass, iDocument);
		}
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		private const bool AUTO_AREAS_VISIBILITY = true;
		private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().getMonitor("PPRNBJdialog");
		private LCAWorkArea.LCAPersistentCmdContainer _persistentCmdContainer;
		private LCACommandContainer _transientCmdContainer;
		private CATCallbackSource _pageHookup;
		/// <summary>
		/// The inherited _stack is treated as the current stack, and _stacks holds every stack
		/// including it; _currCommand keeps the name of the command reached by previous or next
		/// navigation.
		/// </summary>
		public class LCATransientStackContainer : LCACommandContainer, LCACmdContainerScrollableIF, LCAMultiStackIF
		{
			public const string PREVIOUS_NEXT_NAVIGATION = "CATTransientCmdContainer.PreviousNextNavigation";
			public LCATransientStackContainer(LCAWorkArea d, CATDialog iParent, string iName) : base(iParent, iName)
			{
				_stacks = new java.util.Vector();
				// The base class's initial stack becomes the first entry, so _stacks starts with
				// one stack and the current stack is always in the list.
				_stacks.addElement(_stack);
				_workArea = d;
				ObjectImpl.getClass(d);
			}
			public override Enumeration getAccessibleCommands()
			{
				// getActiveStackCommand reads _stack, so _stack is pointed at each stack in turn
				// and then restored; the result holds one active command per non-empty stack, in
				// stack order.
				Vector currentStack = _stack;
				java.util.Vector commands = new java.util.Vector(_stacks.size());
				for (int i = 0; i < _stacks.size(); i++)
				{
					_stack = (java.util.Vector)_stacks.elementAt(i);
					CATDialog activeCmd = this.getActiveStackCommand();
					if (activeCmd != null)
					{
						commands.addElement(activeCmd);
					}
				}
				_stack = currentStack;
				return commands.elements();
			}
			public override bool hasAccessibleCommands()
			{
				Vector currentStack = _stack;
				try
				{
					for (int i = 0; i < _stacks.size(); i++)
					{
						_stack = (java.util.Vector)_stacks.elementAt(i);
						CATDialog activeCmd = this.getActiveStackCommand();
						if (activeCmd != null)
						{
							return true;
						}
					}
					return false;
				}
				finally
				{
					// Restoring in finally keeps the current stack unchanged even on the early
					// return of true.
					_stack = currentStack;
				}
			}
			public override CATDialog getActiveCommand()
			{
				// An empty current stack is dropped while other stacks remain, and the stack that
				// moves into its index becomes current. For example, with [A, B(empty), C] and B
				// current, C becomes current; with [A, B(empty)], A becomes current.
				while (_stack.size() == 0 && _stacks.size() > 1)
				{
					_currCommand = null;
					int currIndex = _stacks.indexOf(_stack);
					_stacks.removeElementAt(currIndex);
					if (currIndex < _stacks.size())
					{
						_stack = (java.util.Vector)_stacks.elementAt(currIndex);
					}
					else 
					{
						_stack = (java.util.Vector)_stacks.lastElement();
					}
				}
				CATDialog result = this.getActiveStackCommand();
				if (result != null)
				{
					this.setActiveCommand(result.getName());
				}
				return result;
			}
			public override bool allowsViews()
			{
				return true;
			}
			public override CATDialog stackView(string iCommand, string iDocument)
			{
				// A new stack is opened only when the current one holds commands, so an empty
				// current stack, such as the initial one, is reused.
				if (_stack.size() > 0)
				{
					_stack = new java.util.Vector();
					_stacks.addElement(_stack);
				}
				return stack(iCommand, iDocument);
			}
			public override CATDialog stackView(java.lang.Class iClass, string iDocument)
			{
				if (_stack.size() > 0)
				{
					_stack = new java.util.Vector();
					_stacks.addElement(_stack);
				}
				return stack(iClass, iDocument);
			}
			public override CATDialog activate(string iCommand, string iDocument)
			{
				// Activation requests that reach the transient container are sent to the work
				// area's persistent side.
				return _workArea.addPersistent(iCommand, iDocument);
			}
			public override CATDialog stack(string iCommand, string iDocument)
			{
				CATDialog d = base.stack(iCommand, iDocument);
				if (d != null)
				{
					// A command that was pushed is made active and the area is marked visible; a
					// null result leaves both unchanged.
					this.setActiveCommand(d.getName());
					this._workArea._internalSetAreaVisibility(this, true);
				}
				return d;
			}
			public override CATDialog stack(java.lang.Class iClass, string iDocument)
			{
				CATDialog d = base.stack(iClass, iDocument);
				if (d != null)
				{
					this.setActiveCommand(d.getName());
					this._workArea._internalSetAreaVisibility(this, true);
				}
				return d;
			}
			public override CATDialog stackReplace(string iCommand, string iDocument)
			{
				CATDialog d = base.stackReplace(iCommand, iDocument);
				if (d != null)
				{
					this.setActiveCommand(d.getName());
					this._workArea._internalSetAreaVisibility(this, true);
				}
				return d;
			}
			public override void unstack()
			{
				base.unstack();
				// After popping, the area stays visible only if some stack still has an active
				// command, and the selection is refreshed.
				this._workArea._internalSetAreaVisibility(this, this.hasAccessibleCommands());
				this.sendNotification(CATPrivate._refreshSelection);
			}
			public override void clearEmptyStacks()
			{
				int i = 0;
				// The index is not advanced after a removal because the next stack shifts into
				// position i; the current stack is kept even when it is empty.
				while (i < _stacks.size())
				{
					java.util.Vector stack = (java.util.Vector)_stacks.elementAt(i);
					if (stack.size() == 0 && stack != _stack)
					{
						_stacks.removeElementAt(i);
					}
					else 
					{
						i++;
					}
				}
			}
			public override bool unstackAll()
			{
				// Stacks are emptied and removed from the end until only the first remains; _stack
				// is pointed at each one before _removeAllCommands, and the first stack then
				// becomes current, is emptied and the area is hidden.
				while (_stacks.size() > 1)
				{
					_stack = (java.util.Vector)_stacks.lastElement();
					base._removeAllCommands();
					_stacks.removeElement(_stack);
				}
				_stack = (java.util.Vector)_stacks.firstElement();
				base._removeAllCommands();
				this._workArea._internalSetAreaVisibility(this, false);
				return true;
			}
			public override bool isClosable(string iCommandName)
			{
				return true;
			}
			public override bool isMultiClosable()
			{
				this.clearEmptyStacks();
				// After empty stacks are pruned, several commands can be closed at once when there
				// is more than one stack or the current stack holds more than one command.
				return _stacks.size() > 1 || _stack.size() > 1;
			}
			public override bool _internalCloseAll(CATNotificationList iNotifications)
			{
				this.unstackAll();
				return base._internalCloseAll(iNotifications);
			}
			public override bool _internalSetActiveCommand(CATNotificationList iNotifications, string iName)
			{
				// While the navigation property set by previous or next is present in the session,
				// activation is refused with false.
				if (this.getSession().getVolatileProperty(PREVIOUS_NEXT_NAVIGATION) == null)
				{
					bool result = base._internalSetActiveCommand(iNotifications, iName);
					if (result)
					{
						CATDialog activeStackCmd = this.getActiveStackCommand();
						// After a successful activation, if the current stack's top is not the
						// remembered command, the stacks are searched for the one whose active
						// command has that name; if none matches, the original current stack is
						// kept.
						if (_currCommand != null && (activeStackCmd == null || !StringImpl.equals(activeStackCmd.getName(), _currCommand)))
						{
							Vector currentStack = _stack;
							for (int i = 0; i < _stacks.size(); i++)
							{
								_stack = (java.util.Vector)_stacks.elementAt(i);
								activeStackCmd = this.getActiveStackCommand();
								if (activeStackCmd != null && StringImpl.equals(activeStackCmd.getName(), _currCommand))
								{
									break;
								}
								else 
								{
									_stack = currentStack;
								}
							}
						}
					}
					return result;
				}
				else 
				{
					return false;
				}
			}
			public virtual bool isScrollable()
			{
				this.clearEmptyStacks();
				// Only two or more stacks remaining after pruning make the container scrollable.
				return (_stacks.size() > 1 ? true : false);
			}
			public virtual void _internalNextCommand(CATNotificationList iNotifications, string iName)
			{
				int index = _stacks.indexOf(_stack);
				index++;
				// Moving past the last stack wraps to the first; with three stacks and index 2
				// current, stack 0 becomes current.
				if (index >= _stacks.size())
				{
					_stack = (java.util.Vector)_stacks.firstElement();
				}
				else 
				{
					_stack = (java.util.Vector)_stacks.elementAt(index);
				}
				_currCommand = getActiveCommand().getName();
				if (iNotifications != null)
				{
					// An event is recorded only when a notification list is given and record
					// support exists.
					if (getRecordSupport() != null)
					{
						CATRecord record = getRecordSupport();
						object[] parms = new object[] { iName };
						record.addEvent(this, "NextCommand", parms);
					}
				}
				// Setting this property makes _internalSetActiveCommand return false for as long
				// as it is present.
				getSession().setVolatileProperty(PREVIOUS_NEXT_NAVIGATION, iName);
			}
			public virtual void _internalPreviousCommand(CATNotificationList iNotifications, string iName)
			{
				int index = _stacks.indexOf(_stack);
				index -= 1;
				// Moving before the first stack wraps to the last; with three stacks and index 0
				// current, stack 2 becomes current.
				if (index < 0)
				{
					_stack = (java.util.Vector)_stacks.lastElement();
				}
				else 
				{
					_stack = (java.util.Vector)_stacks.elementAt(index);
				}
				_currCommand = getActiveCommand().getName();
				if (iNotifications != null)
				{
					if (getRecordSupport() != null)
					{
						CATRecord record = getRecordSupport();
						object[] parms = new object[] { iName };
						record.addEvent(this, "PreviousCommand", parms);
					}
				}
				getSession().setVolatileProperty(PREVIOUS_NEXT_NAVIGATION, iName);
			}
			public override bool _internalCloseCommand(CATNotificationList iNotifications, string iName)
			{
				bool result = base._internalCloseCommand(iNotifications, iName);
				// As in unstack, visibility is recomputed from the remaining stacks and the
				// selection is refreshed after the close.
				this._workArea._internalSetAreaVisibility(this, this.hasAccessibleCommands());
				this.sendNotification(CATPrivate._refreshSelection);
				return result;
			}
			/// <summary>
			/// The field is public, so outside code can change the stack list that the navigation
			/// and pruning logic depends on.
			/// </summary>
			public java.util.Vector _stacks;
			private LCAWorkArea _workArea;
		}
		public class LCAPersistentCmdContainer : LCACommandContainer
		{
			public LCAPersistentCmdContainer(LCAWorkArea d, CATDialog iParent, string iName) : base(iParent, iName)
			{
				_workArea = d;
				ObjectImpl.getClass(d);
			}
			public virtual void setUnclosable(string iCommandName)
			{
				// The list is created on first use, and names are appended without checking for
				// duplicates.
				if (_unclosable == null)
				{
					_unclosable = new java.util.Vector();
				}
				_unclosable.addElement(iCommandName);
			}
			public override bool isClosable(string iCommandName)
			{
				// With no list, every command is closable.
				if (_unclosable == null)
				{
					return true;
				}
				return !_unclosable.contains(iCommandName);
			}
			public override CATDialog _internalDoActivate(bool iRecord, string iCommand, string iDocument)
			{
				// A null result returns null without changing the active command or the
				// visibility.
				CATDocumentManager.Command command = (CATDocumentManager.Command)_addCommand(iCommand, iDocument);
				if (command == null)
				{
					return null;
				}
				this.setActiveCommand(command._command.getName());
				_workArea._internalSetAreaVisibility(this, true);
				return command._command;
			}
			public override CATDialog _internalDoStack(bool iCheck, string iCommand, string iDocument)
			{
				// Stack requests sent to the persistent container become transient commands of the
				// work area; iCheck is not used.
				return _workArea.addTransient(iCommand, iDocument);
			}
			public override CATDialog _internalDoStack(bool iCheck, bool iInStacker, java.lang.Class iClass, string iDocument, string iCommandName)
			{
				return _workArea.addTransient(iClass, iDocument);
			}
			public override bool _internalDoUnstack(bool iCheck)
			{
				// nothing to do
				return false;
			}
			public virtual void _internalDestroyCommand(string iName)
			{
			}
			private java.util.Vector _unclosable;
			private LCAWorkArea _workArea;
		}
	}
}
