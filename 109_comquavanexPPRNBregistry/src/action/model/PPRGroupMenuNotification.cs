using System;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBregistry.action.model {
	/// <summary>
	/// Notification de menu multi-category. 
	/// </summary>
  public class PPRGroupMenuNotification : CATMenuNotification {
    /// <summary>
    /// Description passed to the base notification; the same for every menu id.
    /// </summary>
    private const String DESCR = "Group Menu Notification";

    /// <summary>
    /// menu multi-category.
    /// </summary>
    private String _menuId = null;

    /// <summary>
    /// Constructeur
    /// </summary>
    /// <param name="iMenuId">identifiant de menu</param>
    public PPRGroupMenuNotification(String iMenuId)
      :base(DESCR){
      _menuId = iMenuId;
    }

    /// <summary>
    /// Retourne le menu
    /// </summary>
    /// <returns>Menu</returns>
    public virtual String getMenuId(){
      return _menuId;
    }

    /// <summary>
    /// Change le menu
    /// </summary> 
    /// <param name="iMenuId">Identifiant de menu</param>
    public virtual void setMenuId(String iMenuId){
      _menuId = iMenuId;
    }

    /// <summary>
    /// Indique si l'objet est egal a l'objet en parametre.
    /// </summary>
    /// <param name="obj">Objet comparé</param>
    /// <returns>True s'il est egal a l'objet en parametre, faux sinon.</returns>
    public override bool Equals(Object obj){
      bool result = false;
      // The exact type must match, so a subclass never equals this class even when the menu ids
      // are the same.
      if (obj != null && obj.GetType() == this.GetType()){
        String iOtherMenuId = ((PPRGroupMenuNotification)obj).getMenuId();
        // Two null menu ids are equal, so notifications with no id all match each other.
        result = (_menuId == null) ? (iOtherMenuId == null) : _menuId.Equals(iOtherMenuId);
      }
      return result;
    }

    /// <summary>
    /// Retourne un identifiant de notification base sur le nom de la classe.
    /// </summary>
    /// <returns>identifiant de notification</returns>
    public override int GetHashCode(){
      int result;
      // Keeps GetHashCode consistent with Equals: equal menu ids give equal hashes, and every null
      // id gives the type's hash.
      if (_menuId == null)
        result = this.GetType().GetHashCode();
      else
        result = _menuId.GetHashCode();
      return result;
    }

    /// <summary>
    /// Retourne une copie de cette notification sous forme d'Object
    /// </summary>
    /// <returns>La copie de cette notification</returns>
    public new virtual Object MemberwiseClone(){
      return base.MemberwiseClone();
    }
  }
}
