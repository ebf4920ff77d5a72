/*
 * Base for action menu models whose actions are looked up by business type rather than by a given
 * object. setType2Action turns parallel adapter, environment and type arrays into PortalUIDs and
 * asks the session's action manager for the matching action lists. Each later menu, group-menu or
 * toolbar command asks the subclass for target PortalUIDs through retrievePortalUIDList and
 * launches the command on them.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNBregistry.action.model {
	/// <summary>
	/// Extension of ActionMenuModel for setType2Action().
	/// </summary>
  public abstract class TypeActionMenuModel : ActionMenuModel {
    /// <summary>
    /// Eventually multiple PortalUID s defined handling this command.
    /// </summary>
    public String[] _type = null;
    public String[] _adapter = null;
    public String[] _envrmnt = null;
    /// <summary>
    /// Static, so every instance shares one trace monitor.
    /// </summary>
    public static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

    /// <summary>
    /// Ctor(l).
    /// </summary>
    public TypeActionMenuModel(){
      }
    public TypeActionMenuModel(CATDialog container)
      :base(container){
      }
    public TypeActionMenuModel(CATDialog container, String category)
      :base(container, category, 3){
      }

    public TypeActionMenuModel(CATDialog container, PPRWidgetDialogIF parent)
      :base(container, parent){
      }
    public TypeActionMenuModel(CATDialog container, PPRWidgetDialogIF parent, String category)
      :base(container, parent, category, 3){
      }

    /// <summary>
    /// Intialize actionsList from this portalUID to this ctrls.
    /// Allow multiple association.
    /// </summary>
    public virtual void setType2Action(String[] adapter, String[] env, String[] types){
      if (_trace.isTracing(1))
        _trace.traceText("setType2Action TypeActionMenuModel category=" + category);

      // The three arrays are kept as given and read by index, so adapter and env need at least
      // types.Length entries or the loop below throws.
      _type = types;
      _adapter = adapter;
      _envrmnt = env;

      // Avoid Starting/5.6SP5/PPRGenericBackbone is not available in this session.
      PPRActionManager.startPPRActionManager(_session); // Idempotent.

      // Get core.
      PPRActionManager actionMgr = (PPRActionManager)_session.getProperty("PPR.ActionManager");

      // One PortalUID is built per index i from adapter[i], env[i] and types[i]; for example, two
      // types give a two-element array.
      PortalUID[] portalUIDs = new PortalUID[types.Length];
      for (int i = 0; i < types.Length; i++)
        portalUIDs[i] = com.quavanex.PPRNBbase.uid.PortalUID.getPortalUID(adapter[i], env[i], "", types[i]);

      // When no action manager is found, both action lists keep their previous values.
      if (actionMgr != null){

        if (_trace.isTracing(1))
          _trace.traceText("### \nTypeActionMenuModel setType2Action  ");

        // The container is stored as a volatile session property before the lists are built, and
        // removed when there is none, so a container left by an earlier call is not kept.
        if (_session != null)
          if (_container != null)
            _session.setVolatileProperty(MENU_MODEL_CONTAINER_PROPERTY, _container);
          else
            _session.removeVolatileProperty(MENU_MODEL_CONTAINER_PROPERTY);

        // Overwrites the inherited actionsList and actionsSet fields on each call.
        actionsList = actionMgr.getActionsList(portalUIDs, _widgetContext, this, BOTH);
        actionsSet = actionMgr.getExternalActionsList(_session, portalUIDs, _widgetContext, category, BOTH);
      }
    }

    /// <summary>
    /// The three handlers differ only in the notification type they cast to. Each one fetches
    /// targets from retrievePortalUIDList when the command arrives, so the current selection is
    /// used. It then passes those targets and the command ID to launchAction.
    /// </summary>
    public override void onGroupMenuCommand(CATDialog iSource, CATNotification iNotification, Object iData){
      PPRGroupMenuNotification menuNotif = (PPRGroupMenuNotification)iNotification;
      PortalUID[] iUids = retrievePortalUIDList();
      launchAction(iSource, menuNotif.getCommand(), iUids);
    }

    public override void OnMenuCommand(CATDialog iSource, CATNotification iNotification, Object iData){
      CATMenuNotification menuNotif = (CATMenuNotification)iNotification;
      PortalUID[] iUids = retrievePortalUIDList();
      launchAction(iSource, menuNotif.getCommand(), iUids);
    }

    public override void OnToolBarCommand(CATDialog iSource, CATNotification iNotification, Object iData){
      CATToolbarCommandNotification menuNotif = (CATToolbarCommandNotification)iNotification;
      PortalUID[] iUids = retrievePortalUIDList();
      launchAction(iSource, menuNotif.getCommand(), iUids);
    }

    /// <summary>
    /// Subclasses supply the target objects for a command; the result may be null, as in the table
    /// toolbar subclass when nothing is selected.
    /// </summary>
    public abstract PortalUID[] retrievePortalUIDList();
	}
}
