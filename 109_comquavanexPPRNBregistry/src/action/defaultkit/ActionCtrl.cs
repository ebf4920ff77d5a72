using com.quavanex.PPRNBregistry.action.interfaces;
using System;

namespace com.quavanex.PPRNBregistry.action.defaultkit {
  /// <summary>
  /// Action controle.
  /// </summary>
  public class ActionCtrl : ActionCtrlIF {
    private String _id = null;
    private int _type;
    private int _version;
    private String _motor = null;
    private String[] _inputs;

    /// <summary>
    /// Constructeur
    /// </summary>
    public ActionCtrl(String iId, int iType, int iVersion, String iMotor, String[] iInputs){
      // The inputs array is stored by reference, so later changes to it by the caller are seen
      // here.
      _id = iId;
      _type = iType;
      _version = iVersion;
      _motor = iMotor;
      _inputs = iInputs;
    }

    public virtual void setID(String iId){
      _id = iId;
    }

    public virtual String getID(){
      return _id;
    }

    public virtual void setType(int iType){
      _type = iType;
    }

    public virtual int getType(){
      return _type;
    }

    public virtual void setVersion(int iVersion){
      _version = iVersion;
    }

    public virtual int getVersion(){
      return _version;
    }
    public virtual void setMotor(String iMotor){
      _motor = iMotor;
    }

    public virtual String getMotor(){
      return _motor;
    }
    /// <summary>
    /// Stores the array by reference, not a copy.
    /// </summary>
    public virtual void setInputs(String[] iInputs){
      _inputs = iInputs;
    }

    /// <summary>
    /// Returns the stored array itself, so callers can change the inputs of this control.
    /// </summary>
    public virtual String[] getInputs(){
      return _inputs;
    }

    /// <summary>
    /// Retourne une copie de ce controle sous forme d'Object
    /// </summary>
    /// <returns>La copie de ce controle</returns>
    public new virtual Object MemberwiseClone(){
      // Shallow copy: the clone shares the same inputs array.
      return base.MemberwiseClone();
    }

    /// <summary>
    /// Retourne le nom de la classe suivi du code de hachage en hexadecimal.
    /// </summary>
    public override String ToString(){
      return GetType().FullName + "@" + GetHashCode().ToString("x");
    }
  }
}
