/*
 * Keeps one active command, by name, among the child dialogs of a document manager, and never lets
 * the user close them. All changes to the active name go through _internalSetActiveCommand, which
 * checks the name, stores it in _currCommand and records an event when asked to. setActiveCommand
 * and displayChild build on that step, and getActiveCommand and isChildDisplayed read the stored
 * name. Closing one command, closing all and unstacking each clear the name, so getActiveCommand
 * falls back to the first child. A single close first fires the dialog box's close or cancel
 * callback.
 */
using System;
using com.quavanex.catjsystem;
using java.util;
using com.quavanex.catjdialog;
using com.ms.vjsharp.lang;
namespace com.quavanex.PPRNBJdialog.portal
{

	public abstract class LCACommandContainer:CATDocumentManager
	{
		/// <summary>
		/// Name of the displayed child, or null when none is chosen. It is the state shared by
		/// every method below.
		/// </summary>
		public System.String _currCommand;

		public LCACommandContainer(CATDialog iDialog, System.String iName):base(iDialog, iName)
		{
		}

		public override System.String getExtensionClass(System.String iClass, System.String iExtension)
		{
			// Keeps the simple class name after the last dot, so a.b.Foo with extension html maps
			// to com.quavanex.PPRNBJdialog.portal.html.Foo_html.
			System.String simpleClassName = StringImpl.substring(iClass, StringImpl.lastIndexOf(iClass, '.') + 1) + "_" + iExtension;
			// With no dot in iClass, lastIndexOf gives -1, so the whole name is kept.
			return "com.quavanex.PPRNBJdialog.portal." + iExtension + "." + simpleClassName;
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#setActiveCommand(...)
		*/
		public override void  setActiveCommand(System.String iCommandName)
		{
			// Passing no notification list means this change is never recorded, and the refresh is
			// sent only when the active name really changed.
			if (_internalSetActiveCommand(null, iCommandName))
				sendNotification(CATPrivate._refreshSelection);
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#getActiveStackCommand()
		*/
		public override CATDialog getActiveStackCommand()
		{
			// Unlike getActiveCommand below, this uses the base class's notion of the active
			// command and ignores _currCommand.
			return base.getActiveCommand();
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#getActiveCommand()
		*/
		public override CATDialog getActiveCommand()
		{
			// When no name is stored, the first accessible child stands in, so a container with
			// children still reports an active command.
			if (_currCommand != null)
				return getChild(_currCommand);
			Enumeration e = getAccessibleCommands();
			if (e == null || !(e.hasMoreElements()))
				return null;
			return (CATDialog) e.nextElement();
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#getAccessibleCommands()
		*/
		public override Enumeration getAccessibleCommands()
		{
			return getChildren();
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#isCommandAccessible(...)
		*/
		public virtual bool isCommandAccessible(System.String iCommandName)
		{
			// Linear scan by name over all children, since getAccessibleCommands returns
			// getChildren.
			for (Enumeration e = getAccessibleCommands(); e.hasMoreElements(); )
			{
				if (StringImpl.equals(((CATDialog) e.nextElement()).getName(), iCommandName))
					return true;
			}
			return false;
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#getCommandTitle(...)
		*/
		public override System.String getCommandTitle(System.String iCommandName)
		{
			// Title lookup order: an unknown name is returned as is, then a CATITitleDialog title,
			// then the dialog's NLS "Title" key with the name as default.
			CATDialog dlg = getChild(iCommandName);
			if (dlg == null)
				return iCommandName;
			if (dlg is CATITitleDialog)
				return ((CATITitleDialog) dlg).getTitle();
			return dlg.getNLS("Title", iCommandName);
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#isClosable(...)
		*/
		public override bool isClosable(System.String iCommandName)
		{
			return false;
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#isChildDisplayed(...)
		*/
		public override bool isChildDisplayed(CATDialog iChild)
		{
			// With no name stored, no child counts as displayed, even though getActiveCommand
			// still returns the first child.
			return _currCommand != null && StringImpl.equals(_currCommand, iChild.getName());
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#displayChild(...)
		*/
		public override bool displayChild(CATDialog iChild)
		{
			// The child becomes the active command before the base display runs, which also sends
			// the refresh notification if the name changed.
			setActiveCommand(iChild.getName());
			return base.displayChild(iChild);
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#isMultiClosable()
		*/
		public override bool isMultiClosable()
		{
			return false;
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#_internalSetActiveCommand(...)
		*/
		public override bool _internalSetActiveCommand(CATNotificationList iNotifications, System.String iName)
		{
			// Returns true only when _currCommand changes. Null clears it, and is false if already
			// clear. A non-null name must be an existing child that differs from the current one.
			// For example, with "A" active, passing "A" returns false and records nothing.
			if (iName == null)
			{
				if (_currCommand == null)
					return false;
			}
			else
			{
				if (getChild(iName) == null)
					return false;

				if (_currCommand != null && StringImpl.equals(iName, _currCommand))
					return false;
			}

			_currCommand = iName;
			// An event is recorded only when the caller passes a notification list and record
			// support exists.
			if (iNotifications != null && getRecordSupport() != null)
				getRecordSupport().addEvent(this, "SetActiveCommand", new System.Object[]{iName});

			return true;
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#_internalCloseCommand(...)
		*/
		public override bool _internalCloseCommand(CATNotificationList iNotifications, System.String iName)
		{
			CATDialog child = getChild(iName);

			if (child == null)
				return false;

			// The close or cancel callback runs while the child is still registered, before it is
			// removed.
			_triggerCloseButton(child);

			// Clearing the name when the closed child was active makes getActiveCommand fall back
			// to the first remaining child.
			if (_currCommand != null && StringImpl.equals(iName, _currCommand))
				_currCommand = null;
			_removeCommand(iName);

			if (iNotifications != null && getRecordSupport() != null)
				getRecordSupport().addEvent(this, "CloseCommand", new System.Object[]{iName});

			return true;
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#_triggerCloseButton(...)
		*/
		public virtual bool _triggerCloseButton(CATDialog iDialog)
		{
			// Prefers a registered CLOSE callback, otherwise sends CANCEL if one is registered.
			// Returns true for any dialog box even when neither callback exists, and false for
			// null or other dialogs.
			if (iDialog == null)
				return false;

			if (iDialog is CATDialogBox)
			{
				CATDialogBox dlg = (CATDialogBox) iDialog;
				CATNotification notif = dlg.getCLOSENotification();
				if (dlg.hasCallback(notif))
				{
					dlg.sendNotification(notif);
					return true;
				}
				notif = dlg.getCANCELNotification();
				if (dlg.hasCallback(notif))
					dlg.sendNotification(notif);
				return true;
			}

			return false;
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#_internalCloseAll(...)
		*/
		public override bool _internalCloseAll(CATNotificationList iNotifications)
		{
			// Unlike a single close, no close or cancel callbacks are fired before the children
			// are removed.
			_currCommand = null;
			_removeAllCommands();

			if (iNotifications != null && getRecordSupport() != null)
				getRecordSupport().addEvent(this, "CloseAll", new System.Object[]{ });

			return true;
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjdialog.CATDocumentManager#_internalDoUnstack(...)
		*/
		public override bool _internalDoUnstack(bool iCheck)
		{
			// The active name is cleared whatever the base result or iCheck, and the base result
			// is passed through.
			bool val = base._internalDoUnstack(iCheck);
			_currCommand = null;
			return val;
		}
	}
}
