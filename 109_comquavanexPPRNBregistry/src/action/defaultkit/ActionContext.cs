using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.dialog.interfaces;
using System;

namespace com.quavanex.PPRNBregistry.action.defaultkit {
  /// <summary>
  /// Action context.
  /// </summary>
  public class ActionContext : PPRActionContext {
    public CATSession _session = null;
    public String _portalID = null;
    public bool _portletMode = false;
    public bool _viewMode = false;
    public PPRWidgetDialogContextIF _dialogContext = null;

    /// <summary>
    /// Constructeur
    /// </summary>
    public ActionContext(String iPortalID, bool iPortletMode){
      // The session, view mode and dialog context are set afterwards through setters; until then
      // they keep their defaults of null and false.
      _portalID = iPortalID;
      _portletMode = iPortletMode;
    }

    /// <summary>
    /// Positionne le mode multi-vue
    /// </summary>
    /// <param name="iViewMode">True si multi-vue</param>
    public virtual void setMultipleView( bool iViewMode){
      _viewMode = iViewMode;
    }

    /// <summary>
    /// Positionne la session
    /// </summary>
    /// <param name="iSession">session</param>
    public virtual void setSession( CATSession iSession){
      _session = iSession;
    }

    /// <summary>
    /// Positionne le contexte du dialog ou est execute l'action
    /// </summary>
    /// <param name="iDialogContext">Contexte</param>
    public virtual void setDialogContext( PPRWidgetDialogContextIF iDialogContext){
      _dialogContext = iDialogContext;
    }

    /// <summary>
    /// Retourne la session
    /// </summary>
    /// <returns>session</returns>
    public virtual CATSession getSession(){
      return _session;
    }

    /// <summary>
    /// Retourne l'id du portail
    /// </summary>
    /// <returns>id du portail</returns>
    public virtual String getPortalID(){
      return _portalID;
    }

    /// <summary>
    /// Indique si l'on se situe dans un contexte portlet.
    /// </summary>
    /// <returns>True si on se situe dans un contexte portlet</returns>
    public virtual bool isPortletMode(){
      return _portletMode;
    }

    /// <summary>
    /// Indique si l'on est en mode multiple view
    /// </summary>
    /// <returns>True si on est en mode mutliple view</returns>
    public virtual bool isMultipleViewSupported(){
      // Returns the flag set by setMultipleView; it reports nothing checked here.
      return _viewMode;
    }

    /// <summary>
    /// Retourne le contexte du dialog ou est execute l'action
    /// </summary>
    /// <returns>Contexte</returns>
    public virtual PPRWidgetDialogContextIF getContainerContext(){
      return _dialogContext;
    }

    /// <summary>
    /// Retourne une copie de ce contexte sous forme d'Object
    /// </summary>
    /// <returns>La copie de ce contexte</returns>
    public new virtual Object MemberwiseClone(){
      // Shallow copy: the clone shares the same session and dialog context objects.
      return base.MemberwiseClone();
    }

    /// <summary>
    /// Retourne le nom de la classe suivi du code de hachage en hexadecimal.
    /// </summary>
    public override String ToString(){
      // Format is the full type name, "@", and the hash code in hex.
      return GetType().FullName + "@" + GetHashCode().ToString("x");
    }
  }
}
