/*
 * Keeps one action manager per session, stored as the session property "PPR.ActionManager", and
 * builds the lists of custom actions that registered host widgets offer for a selection of
 * PortalUIDs. The constructor subscribes to the session hookup's "WidgetDialog" notification, so
 * each shown widget arrives through the public registerWidget and lands in i_widget; each widget's
 * close notification then calls unregisterWidget. On every getActionsList call, registerActionList
 * clears and rebuilds two shared tables, ActionsOnType and provider, from the widgets on the
 * context widget's page. It then merges the per-type tables for each selected type, extension,
 * "all" and dotted segment. External actions and controllers are fetched from the
 * PPRRegistryManager singleton using the session token of the first uid's adapter.
 */
using System;
using System.ComponentModel;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjwsinfra;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.model;
using com.quavanex.PPRNBregistry.action.type;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.dialog.interfaces;
using com.quavanex.PPRNBregistry.services.register;

namespace com.quavanex.PPRNBregistry.action
{
	/// <summary>
	/// PPRActionManager registers the host widgets which are containing custom actions. And it launches custom actions in host widget.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/catjsystem/CATISessionListener;")]
	public partial class PPRActionManager : CATISessionListener
	{
		/// <summary>
		/// Values of forCtxMenu: 1 keeps actions flagged for the context menu, 2 keeps actions
		/// flagged for the toolbar, 3 keeps actions flagged for either; any other value keeps none.
		/// </summary>
		private const int FOR_CTX_MENU = 1;
		private const int FOR_TOOL_BAR = 2;
		private const int FOR_ALL_MENU = 3;
		/// <summary>
		/// With this severity, isTypeInList returns true at the first uid that matches and records
		/// nothing in its list; any other severity requires each uid to match and records the
		/// matched types.
		/// </summary>
		private const int SEVERITY_OR = 1;

		/// <summary>
		/// Static lock taken by startPPRActionManager so that the check and the set of the session
		/// property happen as one step.
		/// </summary>
		[JavaFlags(32778), EditorBrowsable(EditorBrowsableState.Never)]
		private static object classLock = new object();

		/// <summary>
		/// Lower-cased, interned type name mapped to a Hashtable of action name to ActionList.
		/// registerActionList clears and refills it, and close sets it to null.
		/// </summary>
		private Hashtable ActionsOnType;

		/// <summary>
		/// Control name mapped to a Hashtable of widget ID to widget; removeProvider drops the
		/// control name once its last widget ID is removed.
		/// </summary>
		private Hashtable provider;

		/// <summary>
		/// Widgets announced through the hookup notification, in arrival order. It stays null until
		/// the first announcement and is set back to null by close.
		/// </summary>
		private Vector i_widget;

		[JavaFlags(8)]
		public static CATIMonitor _trace = CATMonitorFactory.getInstance().register(typeof(PPRActionManager).FullName);

		/// <summary>
		/// The constructor passes this same static notification object to addCallback, and close
		/// passes it to removeCallback.
		/// </summary>
		public static CATHookupNotification _WRegisterNotification = new CATHookupNotification("WidgetDialog");

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			// base.MemberwiseClone makes a shallow copy, so a clone shares the Hashtables and the
			// widget Vector with this instance.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// How to add an action list manager to a session:
		/// - PPRActionManager.startPPRActionManager(mySession);
		/// How to remove an instance
		/// - this method is called when a session is closed.
		///<br>
		///Code Example:
		/// <code>
		/// <pre>
		///     public setCurrentSession(CATSession session){
		///         if( mySession != session){
		///            if( mySession != null) mySession.removeSessionListener(this);
		///	           mySession = session;
		///	           mySession.addSessionListener(this);
		///    	     }
		/// </pre>
		/// </code>
		/// </summary>
		/// <param name="session">the session</param>
		/// <seealso cref="CATISessionListener"/>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void close(CATSession session)
		{
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText("PPRActionManager close session");
			// Dropping the type table first means any later lookup through getActionsOnType yields
			// null until registerActionList rebuilds it.
			ActionsOnType = null;
			if (session != null)
			{
				// A null session skips the hookup unsubscription, but the registered widgets are
				// still detached below.
				CATHookup _hookup = CATHookup.getHookup(session);
				_hookup.removeCallback(_WRegisterNotification, this, "registerWidget", null);
			}
			Enumeration enumeration = i_widget != null ? i_widget.elements() : null;
			if (enumeration != null)
			{
				while (enumeration.hasMoreElements())
				{
					// Each registered widget loses its close callback and its provider entry; the
					// provider table itself is kept, only emptied entry by entry.
					object widgetObj = enumeration.nextElement();
					if (widgetObj is PPRWidgetDialog)
						((PPRWidgetDialog) widgetObj).removeCallback(((PPRWidgetDialog) widgetObj).getCloseNotification(), this, "unregisterWidget", null);
					removeProvider((PPRWidgetDialogIF) widgetObj);
				}
				i_widget = null;
			}
		}

		/// <summary>
		/// Gets the PPRActionManager trough a session.
		/// @return the PPRActionManager
		/// @param _session the session
		/// </summary>
		public static PPRActionManager getPPRActionManager(CATSession _session)
		{
			// Yields the instance that startPPRActionManager stored, and is meant to be used only
			// after that call for the same session.
			return (PPRActionManager) _session.getProperty("PPR.ActionManager");
		}

		[JavaFlags(4)]
		public PPRActionManager(CATSession _session)
		{
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText("PPRActionManager add callback on hookup");
			// The constructor only wires the two subscriptions; storing the instance in the
			// session is left to startPPRActionManager.
			CATHookup _hookup = CATHookup.getHookup(_session);
			_hookup.addCallback(_WRegisterNotification, this, "registerWidget", null);
			_session.addSessionListener(this);
		}

		/// <summary>
		/// Creates an action list manager and adds it to a session. There is no difference if a new manager is created or not.
		/// @param _session the session in which the action manager will be registered.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void startPPRActionManager(CATSession _session)
		{
			// Without the lock, two concurrent starts could both see no property and create two
			// managers, each subscribed to the hookup.
			object thisLock = classLock;
			lock (thisLock)
			{
				if (PPRActionManager._trace.isTracing(1))
					PPRActionManager._trace.traceText("PPRActionManager startPPRActionManager in session");
				// An existing manager is kept, so repeated calls are harmless and the session
				// keeps a single subscriber.
				PPRActionManager temp = (PPRActionManager) _session.getProperty("PPR.ActionManager");
				if (temp == null)
				{
					temp = new PPRActionManager(_session);
					_session.setProperty("PPR.ActionManager", temp);
				}
				return;
			}
		}

		/// <summary>
		/// Registers a user widget dialog in the action list manager.<br>
		/// This method is called by the PPRWidgetDialog at the show event.<br>
		/// @param iDialog the PPRWidgetDialog which is creating the widget.
		/// @param iNotification 
		/// @param iData 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void registerWidget(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText("registerWidget notification=" + iDialog + " iNotification=" + iNotification);
			// Notifications whose object is not a PPRWidgetDialogIF are ignored; the notification
			// itself is assumed to be a CATHookupNotification.
			if (((CATHookupNotification) iNotification).getObject() != null && ((CATHookupNotification) iNotification).getObject() is PPRWidgetDialogIF)
			{
				PPRWidgetDialogIF widgetDialogIF = (PPRWidgetDialogIF) ((CATHookupNotification) iNotification).getObject();
				if (widgetDialogIF is PPRWidgetDialog)
					((PPRWidgetDialog) widgetDialogIF).addCallback(((PPRWidgetDialog) widgetDialogIF).getCloseNotification(), this, "unregisterWidget", null);
				if (i_widget == null)
					i_widget = new Vector();
				if (PPRActionManager._trace.isTracing(1))
					PPRActionManager._trace.traceText("registerWidget widget=" + widgetDialogIF + " isContain widget=" + i_widget.contains(widgetDialogIF));
				// The widget is appended even when the trace reports it already contained, so a
				// widget announced twice is held twice.
				i_widget.addElement(widgetDialogIF);
			}
		}

		/// <summary>
		/// Adds one widget's actions to ActionsOnType and the widget itself to provider. Without a
		/// menu model the action list is the widget's general actions followed by its actions for
		/// the uids; for example, 2 and 3 actions give a 5-element array with the second set at
		/// indexes 2 to 4. A null from either call counts as empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void registerWidget(PPRWidgetDialogIF widget, ActionMenuModel amm, PortalUID[] uid, bool multiSel, int forCtxMenu)
		{
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText("registerWidget : ");
			ActionDescription[] actions = null;
			if (amm == null)
			{
				ActionDescription[] actions1 = widget.getSupportedActions();
				ActionDescription[] actions2 = widget.getSupportedActions(uid);
				if (actions1 == null)
					actions1 = new ActionDescription[0];
				if (actions2 == null)
					actions2 = new ActionDescription[0];
				if (PPRActionManager._trace.isTracing(1))
					PPRActionManager._trace.traceText(">>>>PPRActionManager actions1=" + actions1 + " actions2=" + actions2);

				actions = new ActionDescription[actions1.Length + actions2.Length];
				for (int i = 0; i < actions1.Length; i++)
				{
					actions[i] = actions1[i];
				}
				for (int i = 0; i < actions2.Length; i++)
				{
					actions[i + actions1.Length] = actions2[i];
				}
			}
			else
			{
				actions = amm.getSupportedActions(uid);
			}
			if (ActionsOnType == null)
				ActionsOnType = new Hashtable();
			if (provider == null)
				provider = new Hashtable();
			if (PPRActionManager._trace.isTracing(1))
			{
				PPRActionManager._trace.traceText(">>PPRActionManager registerWidget<<");
				PPRActionManager._trace.traceText(">>>>PPRActionManager Widget Name=" + widget.getCtrlName() + " Id=" + widget.getWidgetID() + " actions=" + actions);
			}

			// A widget with an empty control name, or a model that returns no actions, contributes
			// nothing to either table.
			if (actions != null && StringImpl.length(widget.getCtrlName()) != 0)
			{
				//manage the provider
				string id = widget.getWidgetID();
				// The first widget with a given control name creates its ID table; later widgets
				// with that name are added into it.
				if (!provider.containsKey(widget.getCtrlName()))
				{
					Hashtable instance = new Hashtable();
					instance.put(id, widget);
					provider.put(widget.getCtrlName(), instance);
				}
				else
				{
					Hashtable instance = (Hashtable) provider.get(widget.getCtrlName());
					if (!instance.contains(id))
						instance.put(id, widget);
				}
				if (PPRActionManager._trace.isTracing(1))
					PPRActionManager._trace.traceText(">>>>>>PPRActionManager actions length=" + actions.Length);
				string[] AssociatedType = null;
				string[] excludedType = null;
				Hashtable ht = null;
				for (int bc = 0; bc < actions.Length; bc++)
				{

					if (PPRActionManager._trace.isTracing(1))
						PPRActionManager._trace.traceText(">>>>>>PPRActionManager actions[" + bc + "] actions[bc].addInCtxMenu()=" + actions[bc].addInCtxMenu() + " actions[bc].addInToolBar()=" + actions[bc].addInToolBar() + " forCtxMenu=" + forCtxMenu);
					// An action flagged for neither the context menu nor the toolbar is skipped
					// whatever forCtxMenu asks for.
					if (!(actions[bc].addInCtxMenu() || actions[bc].addInToolBar()))
						continue;
					// For example, forCtxMenu = 2 keeps an action only when addInToolBar() is
					// true, while 3 keeps every action that passed the check above.
					bool toAdd = false;
					if (forCtxMenu == FOR_ALL_MENU)
						toAdd = true;
					if (forCtxMenu == FOR_CTX_MENU)
					{
						if (actions[bc].addInCtxMenu())
							toAdd = true;
					}
					else if (forCtxMenu == FOR_TOOL_BAR)
						if (actions[bc].addInToolBar())
							toAdd = true;
					if (!toAdd)
						continue;
					/*INPUT TYPE=1 le moteur ne peut pas gerer le multi-selection */
					if (actions[bc].getInputType() > 9 || (actions[bc].getInputType() < 10 && !multiSel))
					{
						// Reached when the input type is 10 or more, or when it is below 10 and
						// only one uid is selected; an input type of 1 with two uids is skipped.
						AssociatedType = actions[bc].getAssociatedType();
						excludedType = actions[bc].getExcludedType();
						bool find = false;
						Vector vtTypeOK = null;
						if (AssociatedType != null)
						{

							// An action without associated types never matches. When excluded
							// types exist, any uid matching them rejects the action; otherwise
							// every uid must match an associated type, and the matched types are
							// collected in vtTypeOK.
							vtTypeOK = new Vector();
							if (excludedType != null)
							{
								// exclusion first
								find = isTypeInList(uid, excludedType, SEVERITY_OR, vtTypeOK);
								if (find)
									find = false;
								else
									find = isTypeInList(uid, AssociatedType, 0, vtTypeOK);
							}
							else
								find = isTypeInList(uid, AssociatedType, 0, vtTypeOK);
						}
						if (find)
						{
							// The action is filed under each matched type, so one action can
							// appear in several per-type tables.
							int size = vtTypeOK.size();
							for (int i = 0; i < size; i++)
							{
								string type = (string) vtTypeOK.elementAt(i);
								if (PPRActionManager._trace.isTracing(1))
									PPRActionManager._trace.traceText(">>>>>>PPRActionManager type=" + type + " action=" + actions[bc].getActionName());
								// The same action name offered by several widgets builds up in one
								// ActionList through addAction rather than replacing the earlier
								// widget.
								if (!ActionsOnType.containsKey(type))
								{
									ht = new Hashtable();
									ht.put(actions[bc].getActionName(), new ActionList(widget, actions[bc]));
								}
								else
								{
									ht = getActionsOnType(type);
									if (!ht.containsKey(actions[bc].getActionName()))
										ht.put(actions[bc].getActionName(), new ActionList(widget, actions[bc]));
									else
									{
										ActionList lst = (ActionList) ht.get(actions[bc].getActionName());
										lst.addAction(widget, actions[bc]);
									}
								}
								// Putting the table back is harmless when it already exists; for a
								// new type this is what stores it.
								ActionsOnType.put(StringImpl.intern(type), ht);
							}
						}
					}
				}
			}
			else if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText(">>>>PPRActionManager No Action");
		}

		/// <summary>
		/// Checks uids against a type list, case-insensitively. A uid type matches when it is
		/// already in lstOK, when the list holds "all" or the same name, or when a pattern ending
		/// in "*" is a prefix of it. Otherwise the uid's "Extension" parameter is tried the same
		/// way. An empty uid array returns false. In the AND mode, uids of "part" and "drawing"
		/// against ["part"] add "part" to lstOK and then return false at "drawing".
		/// </summary>
		private bool isTypeInList(PortalUID[] uids, string[] types, int severity, Vector lstOK)
		{
			bool findType = true;
			int nbUids = uids.Length;
			if (nbUids == 0)
				findType = false;
			// In the AND mode the loop stops at the first uid that fails; in the OR mode it keeps
			// going until a match returns early.
			for (int k = 0; k < nbUids && (findType != false || severity == SEVERITY_OR); k++)
			{
				if (uids[k] != null)
				{
					string type = uids[k].getType();
					if (type != null)
					{
						type = type.ToLower();
						int nbTypes = types.Length;
						// At least lstOK is composed of all thinks that need to genrate the menu
						findType = lstOK.contains(type);
						for (int j = 0; j < nbTypes && !findType; j++)
						{
							if (types[j] != null)
							{
								String tmp = types[j].ToLower();
								if (tmp.Equals("all"))
									findType = true;
								else if (tmp.Equals(type))
									findType = true;
								else
									findType = isSubType(type, tmp);
							}
							if (findType && severity != SEVERITY_OR)
								lstOK.addElement(type);
						}
					}
					/*extension or specialized operation*/
					if (!findType)
					{
						// The extension is consulted only when the uid's own type did not match.
						Hashtable extension = uids[k].extractParameters();
						if (extension != null && extension.containsKey("Extension"))
						{
							String tmpType = ((String) extension.get("Extension")).ToLower();
							if (PPRActionManager._trace.isTracing(1))
								PPRActionManager._trace.traceText(">>>>PPRActionManager isTypeInList Extension=" + tmpType);
							int nbExtTypes = types.Length;
							findType = lstOK.contains(tmpType.ToLower());
							for (int j = 0; j < nbExtTypes && !findType; j++)
							{
								String tmp = types[j].ToLower();
								if (tmp.Equals("all"))
									findType = true;
								else if (tmp.Equals(tmpType))
									findType = true;
								else
									findType = isSubType(tmpType, tmp);
								if (findType && severity != SEVERITY_OR)
									lstOK.addElement(tmpType);
							}
							if (PPRActionManager._trace.isTracing(1))
								PPRActionManager._trace.traceText(">>>>PPRActionManager isTypeInList Extension=" + tmpType + " findTypes=" + findType);
						}
					}

					// In the OR mode the first matching uid decides the result.
					if (severity == SEVERITY_OR)
					{
						if (findType)
							return findType;
					}
				}
			}
			return findType;
		}

		/// <summary>
		/// Treats a type ending in "*" as a prefix pattern: "doc*" matches "document" and "doc",
		/// while a type without a trailing "*" never matches here.
		/// </summary>
		private bool isSubType(string currentType, string type)
		{
			bool isOk = false;
			if (StringImpl.endsWith(type, "*"))
			{
				int i = StringImpl.lastIndexOf(type, "*");
				string tmp = StringImpl.substring(type, 0, i);
				if (StringImpl.startsWith(currentType, tmp))
					isOk = true;
			}
			return isOk;
		}

		/// <summary>
		/// Close-notification callback. It removes its own callback first, so the same widget
		/// cannot trigger it again, and then detaches the widget.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void unregisterWidget(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText(">>>>PPRActionManager unregisterWidget notification (" + iDialog + ")");
			if (iDialog is PPRWidgetDialog)
				((PPRWidgetDialog) iDialog).removeCallback(((PPRWidgetDialog) iDialog).getCloseNotification(), this, "unregisterWidget", null);
			if (iDialog is PPRWidgetDialogIF)
				unregisterWidget((PPRWidgetDialogIF) iDialog);
		}

		/// <summary>
		/// Details the suppression of an widget from the action list manager.
		/// A widget call this method when it isn't necessary that its actions listener can receave action event.
		/// @param widget the widget which listens the actions
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void unregisterWidget(PPRWidgetDialogIF widget)
		{
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText(">>>>PPRActionManager unregisterWidget (" + widget + ")");
			removeProvider(widget);
			// Vector.removeElement removes only the first occurrence, so a widget that was
			// announced twice stays listed once. i_widget must exist, meaning a widget was
			// registered since the last close.
			i_widget.removeElement(widget);
		}

		private void removeProvider(PPRWidgetDialogIF widget)
		{
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText(">>>>PPRActionManager removeProvider (" + widget + ")");
			if (provider != null)
			{
				if (PPRActionManager._trace.isTracing(1))
					PPRActionManager._trace.traceText(">>>>PPRActionManager removeProvider [containsKey]=" + provider.containsKey(widget.getCtrlName()));
				// Once the last widget ID of a control name is removed, the whole entry goes, and
				// getWidget then returns null for that name.
				if (provider.containsKey(widget.getCtrlName()))
				{
					Hashtable instance = (Hashtable) provider.get(widget.getCtrlName());
					if (instance != null)
					{
						if (PPRActionManager._trace.isTracing(1))
							PPRActionManager._trace.traceText(">>>>PPRActionManager removeProvider instance.remove");
						instance.remove(widget.getWidgetID());
						if (instance.size() == 0)
							provider.remove(widget.getCtrlName());
					}
				}
			}
		}

		/// <summary>
		/// Returns false and leaves both tables untouched when no widget has registered. Otherwise
		/// it rebuilds them from scratch. The widget whose ID equals the context's ID is registered
		/// with the given menu model, and every other widget on the same page as the context
		/// widget's container is registered with its own actions. With no context, every widget is
		/// registered without a model.
		/// </summary>
		private bool registerActionList(PPRWidgetDialogContextIF iWidgetContext, ActionMenuModel amm, PortalUID[] uid, bool multiSel, int forCtxMenu)
		{
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText("<<registerActionList>> PPRWidgetDialogContext=" + iWidgetContext);
			if (i_widget != null)
			{
				if (ActionsOnType != null)
					ActionsOnType.clear();
				if (provider != null)
					provider.clear();
				string widgetId = null;
				if (iWidgetContext != null)
					widgetId = iWidgetContext.getWidgetID();
				CATDialog iContent = null;
				if (widgetId != null)
					iContent = getCATDialogWidget(widgetId);
				Enumeration wdgList = i_widget.elements();
				while (wdgList.hasMoreElements())
				{
					PPRWidgetDialogIF catwdg = (PPRWidgetDialogIF) wdgList.nextElement();
					if (widgetId != null && widgetId.Equals(catwdg.getWidgetID()))
						registerWidget(catwdg, amm, uid, multiSel, forCtxMenu);
					else if (areWidgetAvailable(widgetId, iContent, catwdg))
						registerWidget(catwdg, null, uid, multiSel, forCtxMenu);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// True when a registered widget whose control name equals iCtrlID lies on the context
		/// widget's page, or when there is no context. It reads i_widget directly, so at least one
		/// widget must have registered since the last close.
		/// </summary>
		public virtual bool isControllerAvailable(string iCtrlID, PPRWidgetDialogContextIF iWidgetContext)
		{
			bool findCtrl = false;
			Enumeration wdgList = i_widget.elements();
			while (wdgList.hasMoreElements() && !findCtrl)
			{
				PPRWidgetDialogIF catwdg = (PPRWidgetDialogIF) wdgList.nextElement();
				System.Console.Out.WriteLine("isControllerAvailable " + iCtrlID + " " + catwdg.getCtrlName());
				if (iCtrlID.Equals(catwdg.getCtrlName()))
				{
					string widgetId = null;
					if (iWidgetContext != null)
						widgetId = iWidgetContext.getWidgetID();
					CATDialog iContent = null;
					if (widgetId != null)
						iContent = getCATDialogWidget(widgetId);
					System.Console.Out.WriteLine("isControllerAvailable widgetId=" + widgetId + " iContent=" + iContent + " catwdg=" + catwdg);
					findCtrl = areWidgetAvailable(widgetId, iContent, catwdg);
				}
			}
			return findCtrl;
		}

		/// <summary>
		/// The answer stays true when either container is unknown; only when both are known does
		/// the page comparison decide.
		/// </summary>
		private bool areWidgetAvailable(string iContentID, CATDialog iContent, PPRWidgetDialogIF iCatwdg)
		{
			bool areInPage = true;
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText("areWidgetAvailable iContent=" + iContent);
			if (iContent != null && iCatwdg.getContainerWdg() != null)
			{

				if (PPRActionManager._trace.isTracing(1))
				{
					PPRActionManager._trace.traceText("areWidgetAvailable iCatwdg=" + iCatwdg.getContainerWdg());
					PPRActionManager._trace.traceText("areWidgetAvailable iContent getTopDocMgr=" + CATPrivate.getTopDocMgr(iContent));
					PPRActionManager._trace.traceText("areWidgetAvailable iCatwdg.getContainerWdg() getTopDocMgr=" + CATPrivate.getTopDocMgr(iCatwdg.getContainerWdg()));

					if (CATPrivate.getTopDocMgr(iContent) != null)
						PPRActionManager._trace.traceText("areWidgetAvailable iContent _internalGetPageID=" + CATPrivate.getTopDocMgr(iContent)._internalGetPageID());
					if (CATPrivate.getTopDocMgr(iCatwdg.getContainerWdg()) != null)
						PPRActionManager._trace.traceText("areWidgetAvailable iCatwdg _internalGetPageID=" + CATPrivate.getTopDocMgr(iCatwdg.getContainerWdg())._internalGetPageID());
				}
				areInPage = CATPrivate.areInSamePage(iContent, iCatwdg.getContainerWdg());
				if (PPRActionManager._trace.isTracing(1))
					PPRActionManager._trace.traceText(">>>>areWidgetAvailable iContent=" + iContent + " iCatwdg=" + iCatwdg.getContainerWdg() + " in same page=" + areInPage);
			}

			return areInPage;
		}

		/// <summary>
		/// Returns the container of the first registered widget with the given ID, or null when
		/// none matches.
		/// </summary>
		private CATDialog getCATDialogWidget(string iDialogID)
		{
			CATDialog iContent = null;
			Enumeration wdgList = i_widget.elements();
			while (wdgList.hasMoreElements() && iContent == null)
			{
				PPRWidgetDialogIF catwdg = (PPRWidgetDialogIF) wdgList.nextElement();
				if (iDialogID.Equals(catwdg.getWidgetID()))
					iContent = catwdg.getContainerWdg();
			}
			return iContent;
		}

		/// <summary>
		/// Needs a non-null first uid: its adapter selects the session token passed to the
		/// registry, and otherwise the result is null.
		/// </summary>
		public virtual ActionCtrlIF[] getActionController(string iActionAdapter, CATSession iSession, PPRWidgetDialogContextIF iWidgetContext, string ActionID, PortalUID[] uids)
		{
			ActionCtrlIF[] actionCtrl = null;
			if (uids != null && uids.Length > 0 && uids[0] != null)
			{
				com.quavanex.catjwsinfra.SessionToken token = WSRegisterManager.getRegisterManager(iSession).getSessionToken(uids[0].getAdapter());
				PPRRegistryManager reg = PPRRegistryManager.getPPRRegistryManager();
				actionCtrl = reg.getActionController(iActionAdapter, iSession, token, iWidgetContext, ActionID, uids);
			}
			return actionCtrl;
		}

		/// <summary>
		/// Unlike getActionController, a missing or null first uid still queries the registry, with
		/// a null token and an empty uid array.
		/// </summary>
		public virtual ActionRepSet getExternalActionsList(CATSession iSession, PortalUID[] uids, PPRWidgetDialogContextIF iWidgetContext, string category, int forCtxMenu)
		{
			ActionRepSet lst = null;
			if (uids != null && uids.Length > 0 && uids[0] != null)
			{
				com.quavanex.catjwsinfra.SessionToken token = WSRegisterManager.getRegisterManager(iSession).getSessionToken(uids[0].getAdapter());
				PPRRegistryManager reg = PPRRegistryManager.getPPRRegistryManager();
				lst = reg.getActionsOn(iSession, token, uids, iWidgetContext, category, forCtxMenu);
			}
			else
			{
				PPRRegistryManager reg = PPRRegistryManager.getPPRRegistryManager();
				lst = reg.getActionsOn(iSession, null, new PortalUID[0], iWidgetContext, category, forCtxMenu);
			}
			return lst;
		}

		/// <summary>
		/// Shorthand for all menus, with no context widget and no menu model.
		/// </summary>
		public virtual ActionList[] getActionsList2(PortalUID[] uids)
		{
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText("getActionsList 1 ");
			return getActionsList(uids, null, null, FOR_ALL_MENU);
		}

		/// <summary>
		/// Returns null for a null array and an empty array when no types apply. It rebuilds the
		/// tables, collects one action table per distinct lower-cased type and extension, and
		/// merges them into the first. Because mergeActions writes into its first non-empty
		/// argument, the merge changes tables held in ActionsOnType until the next rebuild. The
		/// result's order follows Hashtable enumeration.
		/// </summary>
		public virtual ActionList[] getActionsList(PortalUID[] uids, PPRWidgetDialogContextIF iWidgetContext, ActionMenuModel amm, int forCtxMenu)
		{
			if (PPRActionManager._trace.isTracing(1))
				PPRActionManager._trace.traceText("getActionsList 2 forCtxMenu=" + forCtxMenu);

			if (uids != null)
			{
				int nbUids = uids.Length;
				bool multiSel = false;
				// More than one uid counts as a multi-selection, which filters out actions with an
				// input type below 10 in registerWidget.
				if (nbUids > 1)
					multiSel = true;
				bool executed = registerActionList(iWidgetContext, amm, uids, multiSel, forCtxMenu);

				Hashtable array = new Hashtable(nbUids);

				////To call n*2 times type is dangerous
				for (int j1 = 0; j1 < nbUids; j1++)
					if (uids[j1] != null)
					{

						string ts_type = uids[j1].getType().ToLower();


						// Duplicate types in the selection are looked up once; for example, two
						// "part" uids produce a single table.
						if (!array.containsKey(ts_type))
							array.put(ts_type, getHashtableAction(ts_type));
						Hashtable extension = uids[j1].extractParameters();
						if (extension != null && extension.get("Extension") != null)
						{
							String tmp = (String) extension.get("Extension");
							if (!array.containsKey(tmp.ToLower()))
								array.put(tmp.ToLower(), getHashtableAction(tmp.ToLower()));
						}
					}

				Enumeration elts = array.keys();
				ActionList[] actionsList = new ActionList[0];
				if (elts.hasMoreElements())
				{
					string nextElt = (string) elts.nextElement();
					Hashtable ht = (Hashtable) array.get(nextElt);
					while (elts.hasMoreElements())
					{
						nextElt = (string) elts.nextElement();
						ht = mergeActions(ht, (Hashtable) array.get(nextElt));
					}
					actionsList = new ActionList[ht.size()];
					Enumeration enu = ht.elements();
					for (int j1 = 0; enu.hasMoreElements(); j1++)
						actionsList[j1] = (ActionList) enu.nextElement();
				}

				return actionsList;
			}
			return null;

		}

		/// <summary>
		/// Wraps one uid in a one-element array and asks for all menus without context or model.
		/// </summary>
		public virtual ActionList[] getActionsList(PortalUID uid)
		{
			PortalUID[] uids = new PortalUID[1];
			uids[0] = uid;
			return getActionsList(uids, null, null, FOR_ALL_MENU);
		}

		/// <summary>
		/// Null when the tables have not been built or the type has no actions.
		/// </summary>
		private Hashtable getActionsOnType(string iType)
		{
			Hashtable vt = null;
			if (ActionsOnType != null)
				vt = (Hashtable) ActionsOnType.get(iType);

			return vt;
		}

		/// <summary>
		/// Merges the exact type's actions with those filed under "all", then with each
		/// dot-separated segment before the last one. For "part.sheet.metal" that adds "part" and
		/// "sheet", while "metal" is only reached through the full name. Never returns null.
		/// </summary>
		private Hashtable getHashtableAction(string _type)
		{
			Hashtable foundActions = mergeActions(getActionsOnType(_type), getActionsOnType("all"));

			//astuce pour rechercher tous les sous types
			int i = StringImpl.indexOf(_type, ".");
			if (i != -1)
			{
				int begin = 0;
				do
				{
					string s_type = StringImpl.substring(_type, begin, i);
					if (PPRActionManager._trace.isTracing(1))
						PPRActionManager._trace.traceText("s_type=" + s_type);
					foundActions = mergeActions(getActionsOnType(s_type), foundActions);
					// Stepping past the dot, and stopping when the dot ends the string, prevents
					// an endless loop on a trailing ".".
					begin = i + 1;
					if (begin < StringImpl.length(_type))
						i = StringImpl.indexOf(_type, ".", begin);
					else i = -1;
				}
				while (i != -1);
			}
			if (foundActions == null) return new Hashtable();
			return foundActions;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[JavaFlags(36)]
		public virtual Hashtable mergeActions(Hashtable actionsByType, Hashtable actionsAll)
		{
			if (actionsByType == null || actionsByType.size() == 0)
				return actionsAll;
			if (actionsAll == null || actionsAll.size() == 0)
				return actionsByType;
			Enumeration enumAll = actionsAll.keys();
			while (enumAll.hasMoreElements())
			{
				object iD = enumAll.nextElement();
				if (actionsByType.containsKey(iD))
				{
					ActionList list = (ActionList) actionsByType.get(iD);
					list.addActions((ActionList) actionsAll.get(iD));
				}
				else
					actionsByType.put(iD, actionsAll.get(iD));
			}
			return actionsByType;
		}

		public virtual void fireAction(CATDocumentManager document, string listenerID, PortalUID uid)
		{
			// Wraps the single uid in an array and passes null for the second argument of the
			// four-argument overload.
			PortalUID[] uids = new PortalUID[1];
			uids[0] = uid;
			// Add null to the parameters
			fireAction(document, null, listenerID, uids);
		}

		/// <summary>
		/// Enumerates the widgets filed under a control name; provider is filled only by
		/// registerActionList, so this yields null before the first action lookup.
		/// </summary>
		[JavaFlags(4)]
		public virtual Enumeration getWidget(string widgetname)
		{
			if (provider == null)
				return null;
			Hashtable instance = (Hashtable) provider.get(widgetname);
			if (instance == null)
				return null;
			return instance.elements();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			// Delegates to ObjectImpl.jloToString for the string form of this object.
			return ObjectImpl.jloToString(this);
		}
	}
}
