/*
 * Holds one saved search selection of a user: its id, owner user name, adapter id, display name,
 * criteria, shared flag and a save status. The session constructor stamps the current user and a
 * fresh UUID as id, while the empty constructor is filled through setters when a row is read back.
 * doUpdate replaces the stored row by deleting under the current id and storing again, so the id
 * survives an update. The manager reads and writes these objects and sets the save status after
 * each successful call.
 */
using System;
using com.quavanex.catjsystem;    /* CATSession, CATUUID */
using com.quavanex.catjsystem.catjsypersistency;    /* CATTable */
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.services.persistency.selectunder
{
public partial class PPRPersistencySelectUnder
{
  private const String COMPONENT_NAME = "PPRNBRegistry";


  /// <summary>
  /// Save-status codes held in _saveStatus; the manager sets SAVED after store or update and
  /// TO_IGNORE after delete.
  /// </summary>
  public const int TO_BE_CREATED = 1;
  public const int TO_BE_UPDATED = 2;
  public const int TO_BE_DELETED = 3;
  public const int SAVED = 4;
  public const int TO_IGNORE = 5;
  /// <summary>
  /// Table definition that the manager passes to every select call through getStaticTableDef.
  /// </summary>
  private static CATTable _staticTable;

  /// <summary>
  /// Column names of the stored table; the manager refers to them by name when filtering and
  /// selecting, but reads row values by position.
  /// </summary>
  private static String[] _staticTableFields = {
    "Id" , "Username" , "AdapterID" , "Selname" , "Shared" , "CriterType" , 
    "Value"
  };
  
  
  private System.String _id;
  private System.String _username;
  private System.String _adapterId;
  private System.String _selectionName;
  private PPRCriteria _criteria;
  private bool _isShared;
  private int _saveStatus;
  
  
  public PPRPersistencySelectUnder()
  {
    
    _id = null;
    _username = null;
    _adapterId = null;
    _selectionName = null;
    _criteria = null;
    _isShared = false;
    // A new record starts as SAVED rather than TO_BE_CREATED.
    _saveStatus = SAVED;
  }
  
  public PPRPersistencySelectUnder(CATSession session,
                     System.String adapterId,
                     System.String selectionName,
                     PPRCriteria criteria,
                     bool    isShared)
  {
    
    _id = null;
    _username = null;
    _adapterId = null;
    _selectionName = null;
    _criteria = null;
    _isShared = false;
    _saveStatus = SAVED;

    // The session must carry a user, otherwise this dereference fails before any field is filled.
    _username = session.getUser().getName();
    // Each construction gets a new UUID, so two selections with the same name and user still have
    // distinct ids.
    _id       = new CATUUID().ToString();

    _adapterId = adapterId;
    _selectionName = selectionName;
    _criteria = criteria;
    _isShared = isShared;
  }

  
     
  public virtual PortalUID getPortalUid()
  {
    // Concatenating with "" turns a null id into an empty string instead of passing null.
    PortalUID uid = PortalUID.getPortalUID("QueryAdapter",
                                           "PersistSelectUnder",
                                           ""+_id, "SELECTPERSIST");
    
    uid.addParameter("Nickname", _selectionName);
    return uid;
  }
  
  public virtual void doDelete(String iConnection) // throws CATPPRAccessError
  {
    doDelete(_id, iConnection);
  }
  
  public virtual void doUpdate (System.String iConnection) // throws CATPPRAccessError
  {
    // Update is delete-then-store under the same _id, so the row is replaced rather than changed
    // in place.
    this.doDelete(iConnection);
    doStore(iConnection);
  }
  
  public static CATTable getStaticTableDef ()
  {
    return _staticTable;
  }

  public virtual System.String getAdapterId()
  {
    return _adapterId;
  }
  

  public virtual void setAdapterId (System.String adapterId)
  {
    _adapterId = adapterId;
  }

  public virtual void setCriteria (PPRCriteria criteria)
  {
    _criteria = criteria;
  }
  
  public virtual System.String getId()
  {
    return _id;
  }

  public virtual void setId (System.String id)
  {
    _id = id;
  }

  public virtual void setIsShared (bool isShared)
  {
    _isShared = isShared;
  }
  
  
  public virtual void setSelectionName (System.String selectionName)
  {
    _selectionName = selectionName;
  }
  
  public virtual void setUsername (System.String username)
  {
    _username = username;
  }
  
  
  public override System.String ToString ()
  {
    // Id and save status are left out of this text, which the manager writes to its trace.
    java.lang.StringBuffer s = new java.lang.StringBuffer("[");
    
    
    s.append("user:").append(_username).append(",");
    s.append("adapter:").append(_adapterId).append(",");
    s.append("shared:").append(_isShared).append(",");
    s.append("name:").append(_selectionName).append(",");
    s.append("criteria:").append(_criteria);
    s.append("]");
    
    return s.ToString();
  }
  
  public virtual PPRCriteria getCriteria()
  {
    return _criteria;
  }

  public virtual System.String getSelectionName()
  {
    return _selectionName;
  }

  public virtual int getCriteriaType()
  {
    // Gives -1 when no criteria are set, e.g. after the empty constructor before setCriteria.
    return ((_criteria != null) ? _criteria.getSearchType() : -1);
  }

  public virtual System.String getUserName()
  {
    return _username;
  }

  public virtual int getSaveStatus ()
  {
    return _saveStatus;
  }

  public virtual void setSaveStatus (int saveStatus)
  {
    _saveStatus = saveStatus;
  }
}
}
