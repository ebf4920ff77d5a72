namespace com.quavanex.PPRNBregistry.action.model {
    using System;
    using com.quavanex.catjdialog;
    using com.quavanex.catjsystem;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.PPRNBregistry.action.defaultkit;
    using com.quavanex.PPRNBregistry.action.interfaces;
    using com.quavanex.PPRNBregistry.action.type;
    using com.quavanex.PPRNBregistry.dialog;
    using com.quavanex.PPRNBregistry.dialog.interfaces;
    using com.quavanex.PPRNBregistry.services.query;
    using com.ms.vjsharp.cor;
    using java.lang;
    // java.lang.System would hide the System namespace in this file.
    using System = global::System;
    /** 
	* CATIA Commands interaction with PPR Action Controllers
	* @version structure release R201mu framework release R202jx 
	*/
	[JavaInterfaces("2;com/quavanex/catjdialog/CATMenuModel;com/quavanex/catjdialog/CATMenuModelDisabledEx;")]
	public partial class ActionMenuModel : CATMenuModel, CATMenuModelDisabledEx {
		/** 
		 * Property to store the owner of the menu model and to access the resources of 
		 * the Actions in the extension declarations.
		 */
		public const System.String MENU_MODEL_CONTAINER_PROPERTY = "ActionMenuModel.Container";
		/** 
		 * Command type. An action is an option of a menu 
		 * @see PPRGPMDataLockServiceses
		 */
		public const System.Int32 COMMAND_LABEL = 1;
		/** 
		 * Command type. An action is a visual object within a menu 
		 * @see PPRGPMDataLockServiceses
		 */
		public const System.Int32 COMMAND_ICON = 2;
		/** 
		 * Command type. Availability of an action depends on objects selection in 
		 * a menu 
		 * @see PPRGPMDataLockServiceses
		 */
		public const System.Int32 COMMAND_ENABLEMENT = 3;
		/** 
		 * String Identifier that starts an object alias string to indicate it is an 
		 * option of a menu 
		 */
		public const System.String O2A_TOP_MENU = "_mainset_";
		/** 
		 * String Identifier that starts an object alias string to indicate it is a 
		 * sub-menu attached to the top menu 
		 */
		public const System.String O2A_SUB_MENU_PATH = "_subset_";
		/** 
		 * String Identifier that starts an object alias string to indicate it is a 
		 * sub-menu option of a sub-menu attached to the top menu 
		 */
		public const System.String O2A_SUB_MENU = "_subsetmenu_";
		/** 
		 * String Identifier that starts an object alias string to indicate it is an 
		 * option of a menu 
		 */
		public const System.String O2W_TOP_MENU = "_main_";
		/** 
		 * String Identifier that starts an object alias string to indicate it is a 
		 * sub-menu attached to the top menu 
		 */
		public const System.String O2W_SUB_MENU_PATH = "_sub_";
		/** 
		 * String Identifier that starts an object alias string to indicate it is a 
		 * sub-menu option of a sub-menu attached to the top menu 
		 */
		public const System.String O2W_SUB_MENU = "_submenu_";
		/** 
		 * Objects these actions should be applied on 
		 */
		private PortalUID[] _uid = null;
		/** 
		 * Current set of actions, equal to <i>null</i> if no action is found in extensions
		 * or if this model doesn't deal with actions 
		 */
		[JavaFlags(4)]
		public ActionList[] actionsList = null;
		/** 
		 * Current set of actions, equal to <i>null</i> if no action is found in extensions
		 * or if this model doesn't deal with actions 
		 */
		[JavaFlags(4)]
		public ActionRepSet actionsSet = null;
		/** 
		 * The category of actions used to fetch action repertory
		 */
		[JavaFlags(4)]
		public System.String category = null;
		/** 
		 * Session to consider to fetch action repertory from extensions
		 */
		[JavaFlags(4)]
		public CATSession _session = null;
		/** 
		 * stands for toolbar container
		 */
		public const System.Int32 TOOLBAR = 2;
		/** 
		 * stands for menu container
		 */
		public const System.Int32 CTXMENU = 1;
		/** 
		 * stands for both toolbar and menu container
		 */
		public const System.Int32 BOTH = TOOLBAR + CTXMENU;
		/** 
		 * is this context menu or toolbar ?
		 */
		[JavaFlags(4)]
		public System.Boolean isContainedInToolbar = false;
		/** 
		 * can action be governed in toolbar ?
		 */
		[JavaFlags(4)]
		public System.Int32 inToolBar = BOTH;
		/** 
		 * do all actions handled by this model appear in a sub-menu if hosted in on a toolbar
		 */
		private System.Boolean showAllCmdsInToolbar = false;
		[JavaFlags(4)]
		public PPRWidgetDialogContextIF _widgetContext = null;
		[JavaFlags(4)]
		public CATDialog _container = null;
		/** 
		 * Static tracing variable 
		 * @see com.quavanex.catjdialog.ext.systemservices.CATMemoryMonitor 
		 */
		[JavaFlags(8)]
		public static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");
		/** 
		 * Will create a command model that handles actions associated to an object 
		 * referenced by iUid.
		 * @param container Command Model container (can be CATMenu or CATContextMenu)
		 * @param iUid Object to get the list of available actions
		 */
		public ActionMenuModel() {
			if(_trace.isTracing(1)) 
				_trace.traceText("init ActionMenuModel -");
			_session=CATSession.getCurrentSession();
		}
		public ActionMenuModel(CATDialog container) {
			if(_trace.isTracing(1)) 
				_trace.traceText("init ActionMenuModel father="+container);
			// Without a container, the model falls back to the current session, so _session is set
			// on both paths.
			if(container != null) {
				_session=container.getSession();
				setInContainer(container);
			} else
				_session=CATSession.getCurrentSession();
		}
		public ActionMenuModel(CATDialog container, System.String category, System.Int32 inToolBar) : this(container) {
			if(_trace.isTracing(1)) 
				_trace.traceText("wwwww init ActionMenuModel category="+category + "  inToolBar"+inToolBar);
			this.category=category;
			this.inToolBar=inToolBar;
			// Builds the initial action lists with an empty selection, after category and
			// inToolBar are set, because both filter the lists.
			setObjectUID((PortalUID)null);
		}
		/** 
		 * Will create a command model that handles actions associated to a set of objects 
		 * referenced by iUids.
		 * @param container Command Model container (can be CATMenu or CATContextMenu)
		 * @param parent Model parent (usualy an editor)
		 * @param iUids Set of objects to get the intersection of actions available for. Can be
		 * null (see <i>setObjectUID</i> to set this attribute at a later stage)
		 */
		public ActionMenuModel(CATDialog container, PPRWidgetDialogIF iWidgetDialog) : this(container) {
			if(_trace.isTracing(1)) 
				_trace.traceText("init ActionMenuModel parent="+iWidgetDialog);
			if(iWidgetDialog != null) {
				// The dialog's own context is preferred; a wrapper context is created only when
				// none is provided.
				if(iWidgetDialog is PPRWidgetDialogIF2)
					_widgetContext=((PPRWidgetDialogIF2)iWidgetDialog).getWidgetContext();
				if(_widgetContext == null)
					_widgetContext=new PPRWidgetDialogContext(iWidgetDialog);
			}
		}
		public ActionMenuModel(CATDialog container, PPRWidgetDialogContextIF iWidgetContext) : this(container) {
			if(_trace.isTracing(1)) 
				_trace.traceText("init ActionMenuModel with context");
			_widgetContext=iWidgetContext;
		}
		public ActionMenuModel(CATDialog container, PPRWidgetDialogIF parent, System.String category, System.Int32 inToolBar) : this(container, parent) {
			if(_trace.isTracing(1)) 
				_trace.traceText("init ActionMenuModel category="+category + "  inToolBar"+inToolBar);
			this.category=category;
			this.inToolBar=inToolBar;
			setObjectUID((PortalUID)null);
		}
		/** 
		 * To get a description of the actions the model supports
		 * @param iUID Array of objects to get actions to handle
		 * @return Array is filled with data that complies with the <i>PPRGPMDataLockServicesIF</i>
		 * specifications
		 */
		public virtual ActionDescription[] getSupportedActions(PortalUID[] iUID)
		{
			return null;
		}
		public virtual void setInContainer(CATDialog container)
		{
			this._container=container;
			// Menu containers report through OnMenuCommand and toolbars through OnToolBarCommand;
			// only a direct CATToolbar sets isContainedInToolbar. The order of the checks decides
			// which callback a container implementing several interfaces gets.
			if(container is com.quavanex.catjdialog.CATIMenuProvider) {
				container.addCallback(((com.quavanex.catjdialog.CATIMenuProvider)container).getMenuNotification(), this, "OnMenuCommand", null);
			} else if(container is CATToolbar) {
				isContainedInToolbar=true;
				((CATToolbar)container).addCallback(((CATToolbar)container).getCommandNotification(), this, "OnToolBarCommand", null);
			} else if(container is com.quavanex.PPRNBregistry.dialog.interfaces.CATGraphMenuProvider) {
				container.addCallback(((com.quavanex.PPRNBregistry.dialog.interfaces.CATGraphMenuProvider)container).getMenuNotification(), this, "OnMenuCommand", null);
			} else if(container is CATIToolbarHolder) {
				container.addCallback(((CATIToolbarHolder)container).getToolbarNotification(), this, "OnToolBarCommand", null);
			}
		}
		public virtual void removeFromContainer(CATDialog container)
		{
			// The callback must be removed with the same notification and method name used in
			// setInContainer, or the model keeps receiving commands after it is detached.
			this._container=null;
			if(container != null) {
				if(container is com.quavanex.catjdialog.CATIMenuProvider) {
					container.removeCallback(((com.quavanex.catjdialog.CATIMenuProvider)container).getMenuNotification(), this, "OnMenuCommand", null);
				} else if(container is CATToolbar) {
					isContainedInToolbar=false;
					((CATToolbar)container).removeCallback(((CATToolbar)container).getCommandNotification(), this, "OnToolBarCommand", null);
				} else if(container is com.quavanex.PPRNBregistry.dialog.interfaces.CATGraphMenuProvider) {
					container.removeCallback(((com.quavanex.PPRNBregistry.dialog.interfaces.CATGraphMenuProvider)container).getMenuNotification(), this, "OnMenuCommand", null);
				} else if(container is CATIToolbarHolder) {
					container.removeCallback(((CATIToolbarHolder)container).getToolbarNotification(), this, "OnToolBarCommand", null);
				}
			}
		}
		public virtual void setInToolBar(System.Int32 inToolBar)
		{
			this.inToolBar=inToolBar;
		}
		public virtual void showAllCommandsInToolbar(System.Boolean val)
		{
			this.showAllCmdsInToolbar=val;
			// Showing all commands flat needs both menu and toolbar actions, so the filter is
			// reset to BOTH.
			inToolBar=BOTH;
		}
		/** 
		 * To overwrite if the command model first adds filters as a pre-condition for actions
		 * execution (beware that this method is called in the constructor)
		 * @param iUid Object to apply filter on
		 */
		[System.ObsoleteAttribute()]
		public virtual void setObjectUID(PortalUID uid)
		{
			PortalUID[] uids;
			int dim;
			// A null uid becomes an empty array, never null, because setMenuContentFor reads
			// uids.Length.
			if(uid != null) {
				dim=1;
				uids=new PortalUID[dim];
				uids[0]=uid;
			} else {
				dim=0;
				uids=new PortalUID[dim];
			}
			setObjectUID(uids);
		}
		/** 
		 * To overwrite if the command model first adds filters as a pre-condition for actions
		 * execution (beware that this method is called in the constructor)
		 * @param iUid Object to apply filter on
		 */
		public virtual void setObjectUID(CATSession iSession, PortalUID uid)
		{
			PortalUID[] uids;
			int dim;
			if(uid != null) {
				dim=1;
				uids=new PortalUID[dim];
				uids[0]=uid;
			} else {
				dim=0;
				uids=new PortalUID[dim];
			}
			setObjectUID(iSession, uids);
		}
		public virtual void setObjectUID(CATSession iSession, PortalUID[] uids)
		{
			if(_trace.isTracing(1)) 
				_trace.traceText("ActionMenuModel.setObjectUID category="+category);
			// The selection is stored before the lists are rebuilt; menu and toolbar commands
			// later fire their actions on this array.
			this._uid=uids;
			setMenuContentFor(iSession, uids);
		}
		[JavaFlags(4)]
		public virtual void setMenuContentFor(CATSession iSession, PortalUID[] uids)
		{
			if(_trace.isTracing(1)) 
				_trace.traceText("ActionMenuModel.setMenuContentFor category="+category+" inToolBar="+inToolBar+"");
			// The manager is started before it is read back from the "PPR.ActionManager" session
			// property; if it is still absent, the previous actionsList and actionsSet are kept
			// unchanged.
			PPRActionManager.startPPRActionManager(iSession);
			PPRActionManager actionManager=(PPRActionManager)iSession.getProperty("PPR.ActionManager");
			if(actionManager != null) {
				// The container is published as a volatile session property so that extension
				// actions can reach the owning dialog while their lists are built; without a
				// container, a value left over from an earlier model is removed.
				if(_session != null)
					if(_container != null)
						iSession.setVolatileProperty(MENU_MODEL_CONTAINER_PROPERTY, _container);
					else
						iSession.removeVolatileProperty(MENU_MODEL_CONTAINER_PROPERTY);
				// adding possible action on external dialog object
				System.Boolean bRet=true;
				// Only a single selected object is validated; for several objects, or none, the
				// actions are computed without this check. An invalid object leaves both action
				// sets null, so the menu shows no entries.
				if(uids.Length == 1)
					bRet=PPRQueryServices.isObjectValid(iSession, uids[0]);
				// Both lists are filtered by inToolBar (CTXMENU=1, TOOLBAR=2, BOTH=3), so
				// setInToolBar only takes effect on the next setObjectUID call.
				actionsList=!bRet?null:actionManager.getActionsList(uids, _widgetContext, this, inToolBar);
				actionsSet=!bRet?null:actionManager.getExternalActionsList(iSession, uids, _widgetContext, category, inToolBar);
			}
		}
		/** 
		 * To overwrite if the command model first adds filters as a pre-condition for actions
		 * execution (beware that this method is called in the constructor)
		 * @param iUid Object to apply filter on
		 */
		[System.ObsoleteAttribute()]
		public virtual void setObjectUID(PortalUID[] uids)
		{
			// Uses the session captured at construction, which comes from the container when one
			// was given.
			setObjectUID(_session, uids);
		}
		/** 
		 * Will create a command model that handles actions associated to a set of objects 
		 * referenced by iId.
		 * @param iId String to get the object to get actions for.
		 * @see PortalUID
		 */
		[System.ObsoleteAttribute()]
		public virtual void setObjectUID(System.String uid)
		{
			PortalUID oid=PortalUIDServices.convertToUID(uid);
			// An id that does not convert to a PortalUID leaves the current selection and action
			// lists unchanged.
			if(oid != null) {
				PortalUID[] tmp;
				int dim=1;
				tmp=new PortalUID[dim];
				tmp[0]=oid;
				setObjectUID(tmp);
			}
		}
		/** 
		 * To get the objects the actions are applied on
		 * @see PortalUID
		 */
		public virtual PortalUID[] getObjectUID()
		{
			return _uid;
		}
		/** 
		 * Overwritte this method to launch an action whose listener is declared as
		 * context.methodName(Array_of_PortalUID,callback_object).
		 */
		public virtual void onGroupMenuCommand(CATDialog iSource, CATNotification iNotification, System.Object iData)
		{
			PPRGroupMenuNotification notification=(PPRGroupMenuNotification)iNotification;
			launchAction(iSource, notification.getCommand(), getObjectUID());
		}
		/** 
		 * Overwritte this method to launch an action whose listener is declared as
		 * context.methodName(Array_of_PortalUID,callback_object).
		 */
		public virtual void OnMenuCommand(CATDialog iSource, CATNotification iNotification, System.Object iData)
		{
			CATMenuNotification notification=(CATMenuNotification)iNotification;
			launchAction(iSource, notification.getCommand(), getObjectUID());
		}
		/** 
		 * Overwritte this method to launch an action whose listener is declared as
		 * context.methodName(Array_of_PortalUID,callback_object).
		 */
		public virtual void OnToolBarCommand(CATDialog iSource, CATNotification iNotification, System.Object iData)
		{
			CATToolbarCommandNotification notification=(CATToolbarCommandNotification)iNotification;
			if(_trace.isTracing(1)) {
				_trace.traceText("OnToolBarCommand notification iSource="+iSource + " notif.getCommand()="+notification.getCommand());
			}
			launchAction(iSource, notification.getCommand(), getObjectUID());
		}
		/** 
		 * Go through the properties of the session object to find the action 
		 * controller associated to the OID of the selected object and pass OID's 
		 * of the selected objects to action controller
		 * @param iActionController Properties of session sorted by OIDs
		 * @param iOID OIDs of selected objects
		 */
		public virtual void launchAction(CATDialog iSource, System.String cmd, PortalUID[] iUids)
		{
			PPRActionManager actionManager=(PPRActionManager)iSource.getSession().getProperty("PPR.ActionManager");
			if(_trace.isTracing(1)) {
				_trace.traceText("!!!!! ActionMenuModel launchAction cmd="+cmd+" actions="+actionsList+" actionManager="+actionManager);
				_trace.traceText("!!!!! ActionMenuModel iSource="+iSource);
			}
			// Records the dialog that issued the command as "ActiveDialog" in the session, before
			// any action runs.
			if((iSource != null) && (_session != null))
				_session.setVolatileProperty("ActiveDialog", iSource);
			if((cmd != null) && (actionsList != null) && (actionManager != null)) {
				System.Int32 idx=-1;
				System.Int32 target=0;
				// command coming from Object to Action via mainset or subsetmenu
				if(cmd.StartsWith(O2A_TOP_MENU) || cmd.StartsWith(O2A_SUB_MENU))
					idx=getActionRepIdx(cmd.Substring(cmd.IndexOf('_', 1)+1));
				// An O2A lookup that fails falls through to the O2W branch below, so a "_mainset_"
				// id that no longer matches a row is then tested against the O2W prefixes and
				// matches none of them.
				if(idx != -1) {
					if(actionsSet.fetch(idx)) {
						ActionRow row=(ActionRow)actionsSet.getRow();
						ActionCtrlIF[] ac=getActionController(iSource, row.getAdapterID(), row.getRep(), iUids);
						_trace.traceText("!!!!! ActionMenuModel launchActions="+ac);
						launchActions(iSource, ac, iUids);
					}
				} else {
					// command coming from Object to Work via main or submenu
					if(cmd.StartsWith(O2W_TOP_MENU))
						idx=getActionListIndex(cmd.Substring(cmd.IndexOf('_', 1)+1));
					else if(cmd.StartsWith(O2W_SUB_MENU)) {
						System.String s_submenu=cmd.Substring(cmd.IndexOf('_', 1)+1);
						idx=getActionListIndex(s_submenu);
						// target selects which widget of a multi-widget action list is fired; for
						// "_main_" commands it stays 0, the first listener.
						if(idx != -1)
							target=getActionListWidgetIndex(actionsList[idx], s_submenu);
					}
					if(_trace.isTracing(1)) 
						_trace.traceText("^^^^^^^^^^^^^ ActionMenuModel _main_ or _submenu_ idx="+idx);
					// idx can be -1 when the listener id is no longer in actionsList (for example
					// after the selection changed), in which case nothing is fired.
					if((idx != -1) && (actionsList[idx] != null)) activateAction(iSource, target, idx, iUids);
				}
			}
		}
		/** 
		 * To get controller of the selected actionItem (begin with
		 * Code)
		 * @param actionRep ActionItem
		 * @param iUids OIDs of objects selected
		 * @return ActionCtrlIF controller
		 */
		[JavaFlags(4)]
		public virtual ActionCtrlIF[] getActionController(CATDialog iSource, System.String iActionAdapter, ActionRepIF actionRep, PortalUID[] uids)
		{
			System.Object controller=null;
			if(iActionAdapter == null) {
				if(_trace.isTracing(1)) {
					_trace.traceText("ActionMenuModel.getActionController iActionAdapter="+iActionAdapter);
					_trace.traceText("ActionMenuModel.getActionController actionRep="+actionRep);
				}
			} else {
				PPRActionManager actionManager=(PPRActionManager)iSource.getSession().getProperty("PPR.ActionManager");
				if(actionManager != null) {
					_trace.traceText("actionManager.getActionController("+iActionAdapter+"" +
						"iSource.getSession(), _widgetContext, actionRep.getID()," +
						""+uids + ")");
					// Passes the rep id and selected uids to the manager; the result is returned
					// as an array of controllers, or null when there is no adapter id or no
					// manager.
					controller=actionManager.getActionController(iActionAdapter, iSource.getSession(), this._widgetContext, actionRep.getID(), uids);
				}
			}
			return (ActionCtrlIF[])controller;
		}
		[JavaFlags(4)]
		public virtual System.String getActionListenerID(System.Int32 target, System.Int32 idx)
		{
			return actionsList[idx].getListenerID(target);
		}
		[JavaFlags(4)]
		public virtual System.String getMethodActionListener(System.Int32 target, System.Int32 idx)
		{
			System.String rc=null;
			System.String listener=actionsList[idx].getListenerID(target);
			// Returns the text between the first and the last dot, e.g. "a.b.c" gives "b" and
			// "a.b.c.d" gives "b.c"; with fewer than two dots the result is null.
			System.Int32 firstIndex=listener.IndexOf(".");
			System.Int32 lastIndex=listener.LastIndexOf(".");
			if((firstIndex != -1) && (lastIndex != -1) && (firstIndex != lastIndex))
				rc=listener.Substring(firstIndex+1, (lastIndex)-(firstIndex+1));
			return rc;
		}
		[JavaFlags(4)]
		public virtual void activateAction(CATDialog iSource, System.Int32 target, System.Int32 idx, PortalUID[] uids)
		{
			PPRActionManager actionManager=(PPRActionManager)iSource.getSession().getProperty("PPR.ActionManager");
			if(actionManager != null)
				actionManager.fireAction(CATDocumentManager.getDocumentManager(iSource), this, getActionListenerID(target, idx), uids);
		}
		/** 
		 * To overwrite and return true to declare menu items states 
		 * (enabled/disabled) and call isEnabled method to get them.
		 */
		public virtual System.Boolean isDisabled(System.String iCommandID, System.Object iContext)
		{
			System.Boolean check=true;
			System.Object o_bool=findCommand(iCommandID, COMMAND_ENABLEMENT);
			if(o_bool != null)
				return ((java.lang.Boolean)o_bool).booleanValue()^check;
			else
				return false;
		}
		/** 
		 * Method to overwrite to build dynamically icons. Returns a reference
		 * to an image for the command as declared in container.jim:
		 *   &lt;command id="$IconId" title="$MenuText" icon="$IconName" /&gt;
		 * where $IconId the value returned by getItemIcon and $IconName
		 * the value of the attribute 'icon' of the command. This method
		 * is called once for the same iCommandID.
		 * Use the IconManager to get an IconComponent
		 * @param iCommandID Command Id for which an icon is required
		 * @param iContext Context (e.g. closed state of a menu, clicked item of a contextual menu,
		 * ...). It might be null.
		 * @return <code>null</code> if the default icon associated to the command
		 * is used, a reference to an alternate icon elsewhise.
		 */
		public virtual System.String getItemIcon(System.String iCommandID, System.Object iContext)
		{
			if(_trace.isTracing(1)) 
				_trace.traceText(">>>> getItemIcon arg0="+iCommandID + " arg1="+iContext);
			return getFullIconName((System.String)findCommand(iCommandID, COMMAND_ICON));
		}
		/** 
		 * Method to overwrite to build dynamically icons. Returns a reference
		 * to an image for the command as declared in container.jim:
		 *   &lt;command id="$IconId" title="$MenuText" icon="$IconName" /&gt;
		 * where $IconId the value returned by getItemIcon and $IconName
		 * the value of the attribute 'icon' of the command. This method
		 * is called once for the same iCommandID.
		 * Use the IconManager to get an IconComponent
		 * @param iCommandID Command Id for which an icon is required
		 * @param iContext Context (e.g. closed state of a menu, clicked item of a contextual menu,
		 * ...). It might be null.
		 * @return <code>null</code> if the default icon associated to the command
		 * is used, a reference to an alternate icon elsewhise.
		 */
		public virtual System.String getItemLabel(System.String iCommandID, System.Object iContext)
		{
			if(_trace.isTracing(1)) 
				_trace.traceText(">>>> getItemLabel arg0="+iCommandID + " arg1="+iContext);
			System.Object o_str=findCommand(iCommandID, COMMAND_LABEL);
			if(_trace.isTracing(1)) 
				_trace.traceText(">>>> getItemLabel arg0="+iCommandID + " arg1="+iContext + " alias="+o_str);
			if(o_str != null)
				return (System.String)o_str;
			// Falls back to the raw command id so the entry still shows some text.
			if(iCommandID != null)
				return iCommandID;
			else
				return "not defined";
		}
		/** 
		 * Method to retrieve browser index in the set of actions
		 * @param iActionName command unique id
		 * @return index of actionRep or -1 if not found
		 */
		[JavaFlags(20)]
		public int getActionRepIdx(System.String iCommandID)
		{
			System.Int32 act_idx=-1;
			if((actionsSet != null) && (iCommandID != null)) {
				System.Int32 rowcount=actionsSet.getRowCount();
				// Input is "ADAPTER_REPID". It is split at the first underscore, so the adapter id
				// cannot contain one, while the rep id may. The comparison ignores case, and the
				// first matching row wins.
				System.Int32 i=iCommandID.IndexOf("_");
				if(i > 0) {
					System.String id=iCommandID.Substring(0, (i)-(0));
					System.String idx_s=iCommandID.Substring(i+1);
					for(System.Int32 j=0; j < rowcount && act_idx == -1; j++) {
						if(actionsSet.fetch(j)) {
							ActionRow actionRow=(ActionRow)actionsSet.getRow();
							ActionRepIF rep=actionRow.getRep();
							if(actionRow.getAdapterID().Equals(id, System.StringComparison.OrdinalIgnoreCase))
								if(rep.getID().Equals(idx_s, System.StringComparison.OrdinalIgnoreCase)) // convert to get Rep
									act_idx=j;
						}
					}
				}
			}
			return act_idx;
		}
		/** 
		 * Method to retrieve browser index in the set of action lists
		 * @param iActionName listener id
		 * @return index of actionRep or -1 if not found
		 */
		[JavaFlags(20)]
		public System.Int32 getActionListIndex(System.String iListenerID)
		{
			System.Int32 act_idx=-1;
			if((actionsList != null) && (iListenerID != null)) {
				for(System.Int32 i=0; (i < actionsList.Length) && (act_idx == -1); i++) { // we go through computed data where action ref are properly 
					// infered
					if(actionsList[i].getNumberOfWidget() > 1) {
						for(System.Int32 j=0; j < actionsList[i].getNumberOfWidget(); j++) {
							if(iListenerID.Equals(actionsList[i].getListenerID(j)))
								act_idx=i;
						}
					} else {
						if(iListenerID.Equals(actionsList[i].getListenerID(0)))
							act_idx=i;
					}
				}
			}
			return act_idx;
		}
		/** 
		 * Method to retrieve browser index in the set of action lists
		 * @param iActionName listener id
		 * @return index of actionRep or -1 if not found
		 */
		[JavaFlags(20)]
		public System.Int32 getActionListWidgetIndex(ActionList iActionList, System.String iListenerID)
		{
			System.Int32 act_idx=-1;
			if((iActionList != null) && (iListenerID != null)) {
				System.Int32 numWidget=iActionList.getNumberOfWidget();
				if(numWidget > 1) {
					// With no early exit, the last matching widget index is the one returned.
					for(System.Int32 j=0; j < numWidget; j++) {
						if(iListenerID.Equals(iActionList.getListenerID(j)))
							act_idx=j;
					}
				} else {
					if(iListenerID.Equals(iActionList.getListenerID(0)))
						act_idx=0;
				}
			}
			return act_idx;
		}
		/** 
		 * Method to overwrite to retrieve in iCommandID available command id for
		 * the commandHeaderName of a command declared by 
		 *   &lt;command id="$IconId" title="$MenuText" icon="$IconName" /&gt; 
		 * in container.jim.
		 * Replaces a command of a menu or toolbar at a given index.
		 * @param iCommandID Name of the command header
		 * @param iContext Context (e.g. closed state of a menu, clicked item of a contextual menu,
		 * ...). It might be null.
		 * @return a list of commands unique ID 
		 */
		public virtual java.util.Enumeration getItems(System.String iCommandID, System.Object iContext)
		{
			if(_trace.isTracing(1)) 
				_trace.traceText(">>>> getItems arg0="+iCommandID + " arg1="+iContext + " actions="+actionsList);
			java.util.Vector v_actions=null;
			// Queries for a "_sub_" header expand it into one "_submenu_" entry per widget of the
			// matching action list.
			if((iCommandID != null) && iCommandID.StartsWith(O2W_SUB_MENU_PATH) && (actionsList != null)) {
				// when O2W submenu path is queried, get available values for this item
				System.String s_submenu=iCommandID.Substring(iCommandID.IndexOf('_', 1)+1);
				System.Int32 submenu_idx=getActionListIndex(s_submenu);
				if(_trace.isTracing(1)) 
					_trace.traceText(">>>> getItems submenu index="+submenu_idx);
				ActionList action=actionsList[submenu_idx];
				System.Int32 numWidget=action.getNumberOfWidget();
				v_actions=new java.util.Vector(numWidget);
				for(System.Int32 n=0; n < numWidget; n++)
					v_actions.addElement(O2W_SUB_MENU+action.getListenerID(n));
				return v_actions.elements();
			} else if((iCommandID != null) && iCommandID.StartsWith(O2A_SUB_MENU_PATH) && (actionsSet != null)) {
				// when O2A submenu path is queried, get available values for this item
				System.String s_submenu=iCommandID.Substring(iCommandID.IndexOf('_', 1)+1);
				System.Int32[] lst_index=actionsSet.getSubMenuIndex(s_submenu);
				if(lst_index != null) {
					if(v_actions == null)
						v_actions=new java.util.Vector();
					for(System.Int32 i=0; i < lst_index.Length; i++) {
						if(actionsSet.fetch(lst_index[i])) {
							ActionRow row=(ActionRow)actionsSet.getRow();
							ActionRepIF rep=row.getRep();
							v_actions.addElement(O2A_SUB_MENU+row.getAdapterID()+"_"+rep.getID());
						}
					}
				}
				return v_actions.elements();
			} else {
				if(actionsList != null) {
					v_actions=new java.util.Vector(actionsList.Length);
					for(System.Int32 i=0; i < actionsList.Length; i++)
						if(actionsList[i].getNumberOfWidget() > 1)
							if(showAllCmdsInToolbar) {
								System.Int32 numWidget=actionsList[i].getNumberOfWidget();
								for(System.Int32 n=0; n < numWidget; n++)
									v_actions.addElement(O2W_SUB_MENU+actionsList[i].getListenerID(n));
							} else
								v_actions.addElement(O2W_SUB_MENU_PATH+actionsList[i].getListenerID(0));
						else
							v_actions.addElement(O2W_TOP_MENU+actionsList[i].getListenerID(0));
					_trace.traceText(">>>> O2W actions size="+actionsList.Length+" v_actions size="+v_actions.size());
				}
				if(actionsSet != null) {
					if(v_actions == null)
						v_actions=new java.util.Vector();
					System.Int32 rowcount=actionsSet.getRowCount();
					java.util.Vector v1=new java.util.Vector(5), v2=new java.util.Vector(5);
					// First pass: a path containing "/" goes into v1 the first time it is seen and
					// moves to v2 the second time. Only paths shared by at least two rows (v2)
					// become submenus; a path seen once stays a top-level item.
					for(System.Int32 i=0; i < rowcount; i++) { // double loop to get all path with more than one node, otherwise
						// there is a risk that a path is first added as a top menu 
						// item and afterwards become a sub menu
						if(actionsSet.fetch(i)) {
							ActionRow row=(ActionRow)actionsSet.getRow();
							ActionRepIF rep=row.getRep();
							System.String path=rep.getPath();
							System.Int32 j=path.LastIndexOf("/");
							if(j != -1) { // found a path with more than one node
								if(v2.contains(path))
									continue;
								else if(v1.contains(path)) {
									v2.addElement(path);
									v1.removeElement(path);
								} else v1.addElement(path);
							}
						}
					}
					// Second pass: each v2 path adds a single "_subset_" entry named by its parent
					// path, e.g. "Tools/Edit" gives "_subset_Tools". Rows whose path is not in v2
					// are listed directly as "_mainset_ADAPTER_REPID".
					for(System.Int32 i=0; i < rowcount; i++) {
						if(actionsSet.fetch(i)) {
							ActionRow row=(ActionRow)actionsSet.getRow();
							ActionRepIF rep=row.getRep();
							System.String path=rep.getPath();
							if(v2.contains(path)) {
								System.Int32 k=path.LastIndexOf("/");
								System.String subPath=path.Substring(0, (k)-(0));
								if(_trace.isTracing(1)) 
									_trace.traceText(">>O2ASubMenu<< "+subPath);
								// Several rows with the same parent path must yield only one
								// submenu header.
								if(!(v_actions.contains(O2A_SUB_MENU_PATH+subPath)))
									v_actions.addElement(O2A_SUB_MENU_PATH+subPath);
							} else
								v_actions.addElement(O2A_TOP_MENU+row.getAdapterID()+"_"+rep.getID());
						}
					}
					_trace.traceText(">>>> O2A actions size="+rowcount+" v_actions size="+v_actions.size());
				}
				// The menu framework always receives an enumeration, empty when neither action
				// source has entries.
				if((v_actions != null))
					return v_actions.elements();
				else
					return new java.util.Vector().elements();
			}
		}
		/** 
		 * Method to overwrite to declare if a command menu item
		 * as declared by 
		 *   &lt;command id="$IconId" title="$MenuText" icon="$IconName" /&gt; 
		 * in container.jim is a sub menu. Can be checked
		 * by getItems by specific name format:
		 *    iCommandID = "_mynallname_"
		 * is a sub menu while iCommandID = "_myitem_" is a command
		 */
		public virtual System.Boolean isSubMenu(System.String iCommandID, System.Object iContext)
		{
			if(_trace.isTracing(1)) 
				_trace.traceText(">>>> isSubMenu arg0="+iCommandID + " arg1="+iContext);
			if(iCommandID != null)
				if(iCommandID.StartsWith(O2W_SUB_MENU_PATH) || iCommandID.StartsWith(O2A_SUB_MENU_PATH))
					return true;
			return false;
		}
		public virtual System.Boolean isCheckBox(System.String iCommandID, System.Object iContext)
		{
			return false;
		}
		public virtual System.Boolean isChecked(System.String iCommandID, System.Object iContext)
		{
			return false;
		}
		[JavaFlags(4)]
		public virtual System.Object findCommand(System.String iCommandID, System.Int32 iType)
		{
			System.Object commandValue=null;
			// Separators carry no label, icon or state, so null tells the callers to use their
			// defaults.
			if("$$$separator$$$".Equals(iCommandID))
				commandValue=null; // some menu have a separator in addition to commands
			else if(iCommandID.StartsWith(O2A_TOP_MENU) || iCommandID.StartsWith(O2A_SUB_MENU)) {
				// command coming from Object to Action via mainset or subsetmenu
				System.Int32 max=iCommandID.IndexOf('_', 1)+1;
				System.Int32 idx=getActionRepIdx(iCommandID.Substring(max));
				if(actionsSet.fetch(idx)) {
					ActionRepIF rep=((ActionRow)actionsSet.getRow()).getRep();
					switch(iType) {
						case COMMAND_LABEL :
							commandValue=rep.getAlias();
							break;
						case COMMAND_ICON:
							commandValue=rep.getIcon();
							break;
						case COMMAND_ENABLEMENT:
							commandValue=new java.lang.Boolean(rep.isEnabled());
							break;
					}
				}
			} else if(iCommandID.StartsWith(O2W_TOP_MENU)) {
				System.Int32 max=iCommandID.IndexOf('_', 1)+1;
				System.Int32 idx=getActionListIndex(iCommandID.Substring(max));
				if(idx != -1) {
					switch(iType) {
						case COMMAND_LABEL :
							commandValue=(actionsList[idx]).getName();
							break;
						case COMMAND_ICON:
							commandValue=(actionsList[idx]).getIcon();
							break;
						case COMMAND_ENABLEMENT:
							// Object-to-Work entries are always reported as enabled; only O2A reps
							// give their own state.
							commandValue=new java.lang.Boolean(true);
							break;
					}
				}
			} else if(iCommandID.StartsWith(O2W_SUB_MENU)) {
				// command coming from Object to Work via sub - main
				System.Int32 max=iCommandID.IndexOf('_', 1)+1;
				System.String s_submenu=iCommandID.Substring(max);
				if(_trace.isTracing(1)) 
					_trace.traceText(">>>> getItemLabel s_submenu="+s_submenu);
				System.Int32 idx_action=getActionListIndex(s_submenu);
				System.Int32 idx_sub=getActionListWidgetIndex(actionsList[idx_action], s_submenu);
				if(_trace.isTracing(1)) 
					_trace.traceText(">>>> getItemLabel idx_action="+idx_action+" idx_sub="+idx_sub);
				switch(iType) {
					case COMMAND_LABEL :
						commandValue=(actionsList[idx_action]).getListenerNLSName(idx_sub);
						break;
					case COMMAND_ICON:
						commandValue=(actionsList[idx_action]).getIcon(idx_sub);
						break;
					case COMMAND_ENABLEMENT:
						commandValue=new java.lang.Boolean(true);
						break;
				}
			} else if(iCommandID.StartsWith(O2A_SUB_MENU_PATH)) {
				// when O2A sub menu is queried, get icon for this item
				System.String name=iCommandID.Substring(iCommandID.IndexOf('_', 1)+1);
				System.Int32[] indexes=actionsSet.getSubMenuIndex(name);
				// Label and icon for an O2A submenu come from the first row listed under that
				// submenu name.
				System.Int32 idx=indexes[0];
				if(actionsSet.fetch(idx)) {
					ActionRepIF rep=((ActionRow)actionsSet.getRow()).getRep();
					// Reps that implement ActionRepPathExtIF supply their own submenu alias and
					// icon; other reps fall back to the row's own alias and icon.
					if(rep is ActionRepPathExtIF) {
						ActionRepPathExtIF rep2=(ActionRepPathExtIF)rep;
						switch(iType) {
							case COMMAND_LABEL :
								commandValue=rep2.getPathAlias();
								break;
							case COMMAND_ICON:
								commandValue=rep2.getPathIcon();
								break;
							case COMMAND_ENABLEMENT:
								commandValue=new java.lang.Boolean(true);
								break;
						}
					} else
						switch(iType) {
							case COMMAND_LABEL :
								commandValue=rep.getAlias();
								break;
							case COMMAND_ICON:
								commandValue=rep.getIcon();
								break;
							case COMMAND_ENABLEMENT:
								commandValue=new java.lang.Boolean(true);
								break;
						}
				}
			} else if(iCommandID.StartsWith(O2W_SUB_MENU_PATH)) {
				// when O2W sub menu is queried, get icon for this item
				System.Int32 idx=getActionListIndex(iCommandID.Substring(iCommandID.IndexOf('_', 1)+1));
				if(idx != -1) {
					switch(iType) {
						case COMMAND_LABEL :
							commandValue=(actionsList[idx]).getName();
							break;
						case COMMAND_ICON:
							commandValue=(actionsList[idx]).getIcon();
							break;
						case COMMAND_ENABLEMENT:
							commandValue=new java.lang.Boolean(true);
							break;
					}
				}
			}
			return commandValue;
		}
		/** 
		 * Build an icon full name by replacing the leading "$" with the icon folder 
		 * (example: "icons/small/resources/graphic/pprGN89990.gif" 
		 * from "$/resources/graphic/pprGN89990.gif").
		 * @param iIconName The icon name starting with "$/" (example: 
		 * "$/resources/graphic/pprGN89990.gif").
		 * @return The icon name with the small or normal icon folder. Example : 
		 * "icons/small/resources/graphic/pprGN89990.gif".
		 * The return value is null if the name does not start with "$/".
		 */
		[JavaFlags(4)]
		public virtual System.String getFullIconName(System.String iIconName)
		{
			System.String rc=null;
			System.String category="JDialogPrefs";
			try {
				// "$/x.gif" becomes "icons/small/x.gif" or "icons/normal/x.gif". Only toolbars, or
				// a model with no container, read the "Small" setting (default true); menus always
				// use small icons. Names without the "$/" prefix give null, meaning the default
				// icon.
				if((iIconName != null) && iIconName.StartsWith("$/")) {
					rc=iIconName;
					if((_container == null) || (_container is CATToolbar)) {
						CATSetting s=new CATSetting(_session.getEnv(), false);
						rc=s.getBoolean(category, "Small", true)?"icons/small":"icons/normal";
						rc=rc+iIconName.Substring(1);
					} else
						rc="icons/small"+iIconName.Substring(1);
				}
			} catch(com.quavanex.catjsystem.catjsysetting.CATSettingException e) {
				e.printStackTrace();
			}
			return rc;
		}
		/** 
		 * Creates a new object that is a copy of the current instance.
		 * @return        A new object that is a copy of this instance.
		 * @exception   jlCloneNotSupportedException If the object's class does not
		 *                 support the Cloneable interface. Subclasses
		 *                 that override the clone method can also
		 *                 throw this exception to indicate that an
		 *                 instance cannot be cloned.
		 */
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// Runs the runtime's clone check first so a non-cloneable subclass fails there before
			// the shallow copy is made; the copy shares every array and field with this instance.
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
