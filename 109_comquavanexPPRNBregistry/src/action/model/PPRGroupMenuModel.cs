using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBregistry.dialog.interfaces;
using java.util;

namespace com.quavanex.PPRNBregistry.action.model {
	/// <summary>
	/// Menu model multi-category.
	/// </summary>
	public class PPRGroupMenuModel : CATMenuModel, CATMenuModelDisabledEx {
		/// <summary>
		/// Trace monitor shared by all instances; every method that traces calls isTracing on it,
		/// so it must be set before any of them runs.
		/// </summary>
		private static readonly CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

		/// <summary>
		/// Joins a registered menu id to a command id of that menu. Example: menu "Edit" and
		/// command "Copy" give "Edit__Copy".
		/// </summary>
		private const String MENU_SEPARATOR = "__";

    /// <summary>
    /// Menu client (where to attach callbacks)
    /// </summary>
    private CATDialog _menuContainer = null;

    /// <summary>
    /// Identifiants des menus multi-category
    /// </summary>
    private Vector _registeredMenuIds = null;

    /// <summary>
    /// Menus multi-category
    /// </summary>
    private Hashtable _registeredMenuIds2Model = null;

    /// <summary>
	/// Constructor
	/// </summary>
    public PPRGroupMenuModel(CATDialog iMenuContainer){
      // These resets are overwritten just below; the only lasting effect is that the collections
      // are always non-null after construction.
      _menuContainer = null;
      _registeredMenuIds = null;
      _registeredMenuIds2Model = null;

      _registeredMenuIds = new Vector();
      _registeredMenuIds2Model = new Hashtable();
      // Must come after the collections are created, because the container callback can reach code
      // that uses them.
      setInContainer(iMenuContainer);
    }

    /// <summary>
    /// Permet de mettre a jour le client global ou change le callback sur un client existant
    /// </summary>
    /// <param name="iMenuContainer">Affichage global</param>
    public virtual void setInContainer(CATDialog iMenuContainer){
      // The container is stored even when it matches none of the types below, so registerMenuModel
      // still adds its per-menu callbacks to it.
      _menuContainer = iMenuContainer;
      if (iMenuContainer != null){
        // The order of the type checks matters: a container implementing several of these
        // interfaces is hooked only through the first match.
        if (iMenuContainer is CATIMenuProvider){
          iMenuContainer.addCallback(
            ((CATIMenuProvider)iMenuContainer).getMenuNotification(),
            this,
            "onMenuCommand",
            null);
        }
        else if (iMenuContainer is CATToolbar){
          iMenuContainer.addCallback(
            ((CATToolbar)iMenuContainer).getCommandNotification(),
            this,
            "onToolbarCommand",
            null);
        }
        else if (iMenuContainer is CATGraphMenuProvider){
          iMenuContainer.addCallback(
            ((CATGraphMenuProvider)iMenuContainer).getMenuNotification(),
            this,
            "onMenuCommand",
            null);
        }
        else if (iMenuContainer is CATIToolbarHolder){
          iMenuContainer.addCallback(
            ((CATIToolbarHolder)iMenuContainer).getToolbarNotification(),
            this,
            "onToolbarCommand",
            null);
        }
      }
    }

    /// <summary>
    /// Permet de freer le client a l'usage de collage 
    /// </summary>
    /// <param name="iMenuContainer">Affichage global</param>
    public virtual void removeFromContainer(CATDialog iMenuContainer){
      // Clears the stored container whatever is passed in, so registerMenuModel adds no callbacks
      // until setInContainer is called again.
      _menuContainer = null;
      if (iMenuContainer != null){
        // Must test the types in the same order as setInContainer, so the callback removed is the
        // one that was added.
        if (iMenuContainer is CATIMenuProvider){
          iMenuContainer.removeCallback(
            ((CATIMenuProvider)iMenuContainer).getMenuNotification(),
            this,
            "onMenuCommand",
            null);
        }
        else if (iMenuContainer is CATToolbar){
          iMenuContainer.removeCallback(
            ((CATToolbar)iMenuContainer).getCommandNotification(),
            this,
            "onToolbarCommand",
            null);
        }
        else if (iMenuContainer is CATGraphMenuProvider){
          iMenuContainer.removeCallback(
            ((CATGraphMenuProvider)iMenuContainer).getMenuNotification(),
            this,
            "onMenuCommand",
            null);
        }
        else if (iMenuContainer is CATIToolbarHolder){
          iMenuContainer.removeCallback(
            ((CATIToolbarHolder)iMenuContainer).getToolbarNotification(),
            this,
            "onToolbarCommand",
            null);
        }
      }
    }

    /// <summary>
    /// Menu callback used in client
    /// </summary>
    /// <param name="iSource">Affichage source</param>
    /// <param name="iNotification">notification</param>
    /// <param name="iData">data</param>
    public virtual void onMenuCommand(CATDialog iSource, CATNotification iNotification, Object iData){
      // Throws InvalidCastException if this method is registered on a notification that is not a
      // CATMenuNotification.
      CATMenuNotification menuNotif = (CATMenuNotification)iNotification;
      sendMenuNotification(iSource, menuNotif.getCommand(), menuNotif.getContext());
    }

    /// <summary>
    /// Toolbar callback used in client
    /// </summary>
    /// <param name="iSource">Affichage source</param>
    /// <param name="iNotification">notification</param>
    /// <param name="iData">data</param>
    public virtual void onToolbarCommand(CATDialog iSource, CATNotification iNotification, Object iData){
      CATToolbarCommandNotification menuNotif = (CATToolbarCommandNotification)iNotification;
      // Toolbar commands carry no context, so null is passed as the context.
      sendMenuNotification(iSource, menuNotif.getCommand(), null);
    }

    /// <summary>
    /// Gere la notification
    /// </summary>
    /// <param name="iSource">Affichage source</param>
    /// <param name="iCommandID">identifiant de commande</param>
    /// <param name="iContext">Contexte</param>
    private void sendMenuNotification(CATDialog iSource, String iCommandID, Object iContext){
      if (_trace.isTracing(1))
        _trace.traceText("PPRGroupMenuModel.sendMenuNotification commandID=" + iCommandID);

      // A command id without the separator is used whole as both the menu id and the command id.
      String menuId = getMenuIdFrom(iCommandID);
      String commandId = getMenuCommandIdFrom(iCommandID);

      // With no source there is nowhere to send the notification, so the command is dropped
      // silently.
      if (iSource != null){
        // The notification is built for the menu id so that it equals the one registered in
        // registerMenuModel and reaches that menu's listener.
        PPRGroupMenuNotification notif = new PPRGroupMenuNotification(menuId);
        notif.set(iContext, commandId);
        iSource.sendNotification(notif);
      }
    }

    /// <summary>
    /// Enregistre un menu model
    /// </summary>
    /// <param name="iMenuId">Identifiant de menu</param>
    /// <param name="iMenuModel">Modele de menu</param>
    public virtual void registerMenuModel(String iMenuId, ActionMenuModel iMenuModel){
      // The model is its own listener, so its onGroupMenuCommand handles the commands of this
      // menu.
      registerMenuModel(iMenuId, iMenuModel, iMenuModel, "onGroupMenuCommand", null);
    }

    /// <summary>
    /// Enregistre un menu model
    /// </summary>
    /// <param name="iMenuId">Identifiant de menu</param>
    /// <param name="iMenuModel">Modele de menu</param>
    /// <param name="iObjectListener">Handler</param>
    /// <param name="iMethod">Methode</param>
    /// <param name="iData">Data</param>
    public virtual void registerMenuModel(String iMenuId, CATMenuModel iMenuModel, Object iObjectListener, String iMethod, Object iData){
      if (_trace.isTracing(1))
        _trace.traceText("PPRGroupMenuModel.registerMenuModel iMenuId=" + iMenuId);

      // Null ids or models are ignored without any warning.
      if (iMenuId != null && iMenuModel != null){
        // A duplicate id keeps its first position in the list, but its model is replaced by the
        // new one below.
        if (_registeredMenuIds.contains(iMenuId)){
          java.lang.System.err.println("WARNING! PPRGroupMenuModel already contains " + iMenuId);
          _trace.traceText("WARNING! PPRGroupMenuModel already contains " + iMenuId);
        }
        else
          _registeredMenuIds.addElement(iMenuId);
        _registeredMenuIds2Model.put(iMenuId, iMenuModel);

        // Detaches the model's own container callback so that one click does not run the command
        // twice, once directly and once through this group.
        if (iMenuModel is ActionMenuModel){
          if (_trace.isTracing(1))
            _trace.traceText("PPRGroupMenuModel.registerMenuModel unregister direct callback for ActionMenuModel");
          ((ActionMenuModel)iMenuModel).removeFromContainer(_menuContainer);
        }
        // With no container yet the callback is not registered, and setInContainer later does not
        // add it either.
        if (_menuContainer != null){
          _menuContainer.addCallback(new PPRGroupMenuNotification(iMenuId), iObjectListener, iMethod, iData);
        }
      }
    }

    /// <summary>
    /// Retourne le menu model lie a l'identifiant
    /// </summary>
    /// <param name="iMenuId">Identifiant du menu</param>
    /// <returns>Menu model</returns>
    public virtual CATMenuModel getMenuModelFromId(String iMenuId){
      CATMenuModel menuModel = null;
      if (iMenuId != null)
        menuModel = (CATMenuModel)_registeredMenuIds2Model.get(iMenuId);
      return menuModel;
    }

    /// <summary>
    /// Retourne l'identifiant du menu correspondant a l'identifiant de commande
    /// </summary>
    /// <param name="iCommandID">Identifiant de commande</param>
    /// <returns>Identifiant du menu</returns>
    private String getMenuIdFrom(String iCommandID){
      String menuId = iCommandID;
      if (iCommandID != null){
        // Splits at the first separator only. "A__B__C" gives menu "A" and command "B__C".
        int index = iCommandID.IndexOf(MENU_SEPARATOR, StringComparison.Ordinal);
        if (index != -1)
          menuId = iCommandID.Substring(0, index);
      }
      return menuId;
    }

    /// <summary>
    /// Retourne l'identifiant de la commande sans l'identifiant du menu
    /// </summary>
    /// <param name="iCommandID">Identifiant de commande</param>
    /// <returns>Identifiant de la commande</returns>
    private String getMenuCommandIdFrom(String iCommandID){
      String commandId = iCommandID;
      if (iCommandID != null){
        int index = iCommandID.IndexOf(MENU_SEPARATOR, StringComparison.Ordinal);
        if (index != -1)
          commandId = iCommandID.Substring(index + MENU_SEPARATOR.Length);
      }
      return commandId;
    }

    /// <summary>
    /// Retourne le menu model correspondant au menu identifie par l'id de commande
    /// </summary>
    /// <param name="iCommandID">Identifiant de commande</param>
    /// <returns>Menu model</returns>
    private CATMenuModel getMenuModelFromCommand(String iCommandID){
      CATMenuModel menuModel = null;
      String menuId = getMenuIdFrom(iCommandID);
      if (menuId != null)
        menuModel = (CATMenuModel)_registeredMenuIds2Model.get(menuId);

      return menuModel;
    }

    /// <summary>
    /// Retourne l'icone associee a la commande
    /// </summary>
    /// <param name="iCommandID">Identifiant de commande</param>
    /// <param name="iContext">Contexte</param>
    /// <returns>Nom de l'icone</returns>
    public virtual String getItemIcon(String iCommandID, Object iContext){
      String iconName = null;
      if (iCommandID != null){
        String menuId = getMenuIdFrom(iCommandID);
        CATMenuModel menuModel = getMenuModelFromId(menuId);
        String commandId = getMenuCommandIdFrom(iCommandID);
        if (menuModel != null)
          iconName = menuModel.getItemIcon(commandId, iContext);
      }
      return iconName;
    }

    /// <summary>
    /// Retourne le label associe a la commande
    /// </summary>
    /// <param name="iCommandID">Identifiant de commande</param>
    /// <param name="iContext">Contexte</param>
    /// <returns>Label de la commande</returns>
    public virtual String getItemLabel(String iCommandID, Object iContext){
      String label = null;
      if (iCommandID != null){
        String menuId = getMenuIdFrom(iCommandID);
        CATMenuModel menuModel = getMenuModelFromId(menuId);
        String commandId = getMenuCommandIdFrom(iCommandID);
        if (menuModel != null)
          label = menuModel.getItemLabel(commandId, iContext);
      }
      return label;
    }

    /// <summary>
    /// Retourne la liste des sous menus du menu
    /// </summary>
    /// <param name="iCommandID">Identifiant du menu</param>
    /// <param name="iContext">Contexte</param>
    /// <returns>Enumeration des commandes du menu</returns>
    public virtual Enumeration getItems(String iCommandID, Object iContext){
      Vector itemsVector = new Vector();
      if (iCommandID != null){
        String menuId = getMenuIdFrom(iCommandID);
        CATMenuModel menuModel = getMenuModelFromId(menuId);
        String commandId = getMenuCommandIdFrom(iCommandID);
        if (menuModel != null){
          Enumeration itemsEnum = menuModel.getItems(commandId, iContext);
          while (itemsEnum.hasMoreElements()){
            // Prefixes every item with its menu id so that callbacks can route it back to the
            // right menu.
            itemsVector.addElement(menuId + MENU_SEPARATOR + itemsEnum.nextElement());
          }
        }
      }
      else{
        // A null command id means the top level: the items of every menu, in registration order.
        String menuId;
        CATMenuModel menuModel;
        bool firstItem;
        int size = _registeredMenuIds.size();
        for (int i=0; i<size; i++){
          menuId = (String)_registeredMenuIds.elementAt(i);
          menuModel = getMenuModelFromId(menuId);
          firstItem = true;
          // menuModel cannot be null here because only non-null models are registered and each id
          // keeps a model.
          for (Enumeration itemsEnum=menuModel.getItems(null, iContext); itemsEnum.hasMoreElements(); ){
            if (firstItem){
              firstItem = false;
              // A separator goes only between non-empty groups, never first and never after an
              // empty menu.
              if (!itemsVector.isEmpty())
                itemsVector.addElement("$$$separator$$$");
            }
            itemsVector.addElement(menuId + MENU_SEPARATOR + itemsEnum.nextElement());
          }
        }
      }
      return itemsVector.elements();
    }

    /// <summary>
    /// Indique si la commande est de type case a cocher
    /// </summary>
    /// <param name="iCommandID">Identifiant de commande</param>
    /// <param name="iContext">Contexte</param>
    /// <returns>Resultat de l'interrogation</returns>
    public virtual bool isCheckBox(String iCommandID, Object iContext){
      bool result = false;
      if (iCommandID != null){
        String menuId = getMenuIdFrom(iCommandID);
        CATMenuModel menuModel = getMenuModelFromId(menuId);
        String commandId = getMenuCommandIdFrom(iCommandID);
        if (menuModel != null)
          result = menuModel.isCheckBox(commandId, iContext);
      }
      return result;
    }

    /// <summary>
    /// Indique si la commande est cochee
    /// </summary>
    /// <param name="iCommandID">Identifiant de commande</param>
    /// <param name="iContext">Contexte</param>
    /// <returns>Resultat de l'interrogation</returns>
    public virtual bool isChecked(String iCommandID, Object iContext){
      bool result = false;
      if (iCommandID != null){
        String menuId = getMenuIdFrom(iCommandID);
        CATMenuModel menuModel = getMenuModelFromId(menuId);
        String commandId = getMenuCommandIdFrom(iCommandID);
        if (menuModel != null)
          result = menuModel.isChecked(commandId, iContext);
      }
      return result;
    }

    /// <summary>
    /// Indique si la commande est un sous menu
    /// </summary>
    /// <param name="iCommandID">Identifiant de commande</param>
    /// <param name="iContext">Contexte</param>
    /// <returns>Resultat de l'interrogation</returns>
    public virtual bool isSubMenu(String iCommandID, Object iContext){
      bool result = false;
      if (iCommandID != null){
        String menuId = getMenuIdFrom(iCommandID);
        CATMenuModel menuModel = getMenuModelFromId(menuId);
        String commandId = getMenuCommandIdFrom(iCommandID);
        if (menuModel != null)
          result = menuModel.isSubMenu(commandId, iContext);
      }
      return result;
    }

    /// <summary>
    /// Indique si la commande est grise
    /// </summary>
    /// <param name="iCommandID">Identifiant de commande</param>
    /// <param name="iContext">Contexte</param>
    /// <returns>Resultat de l'interrogation</returns>
    public virtual bool isDisabled(String iCommandID, Object iContext){
      bool result = false;
      if (iCommandID != null){
        String menuId = getMenuIdFrom(iCommandID);
        CATMenuModel menuModel = getMenuModelFromId(menuId);
        String commandId = getMenuCommandIdFrom(iCommandID);
        // Models that do not implement the disabled extension are treated as enabled.
        if ((menuModel != null) && 
            (menuModel is CATMenuModelDisabledEx))
          result = ((CATMenuModelDisabledEx)menuModel).isDisabled(commandId, iContext);
      }
      return result;
    }

    /// <summary>
    /// Retourne une copie de ce menu model sous forme d'Object
    /// </summary>
    /// <returns>La copie de ce menu model</returns>
    public new virtual Object MemberwiseClone(){
      return base.MemberwiseClone();
    }

    /// <summary>
    /// Retourne le nom de la classe suivi du code de hachage en hexadecimal.
    /// </summary>
    public override String ToString(){
      // Example output: the full type name, "@", then the hash code in hex, such as
      // "...PPRGroupMenuModel@1a2b".
      return GetType().FullName + "@" + GetHashCode().ToString("x");
    }
	}
}
