/*
 * Performs store, update, delete and lookup of saved selections over a named persistency
 * connection, and turns result rows back into PPRPersistencySelectUnder objects. Every public
 * operation first calls isConnectionValid, which throws CATPPRAccessError while _valid is false,
 * as it is after the constructor and after destroy; init must run first. All list and count
 * queries funnel into one private method that builds the filter, selected columns and sort, then
 * decodes rows through getFromResultSet. When the connection returns null from selectExt, it
 * retries with plain select and sorts the results in memory by name with a Collator.
 */
using System;
using com.quavanex.catjsystem;    /* CATSession */
using com.quavanex.catjsystem.catjsyenv;    /* CATEnvironment */
using com.quavanex.catjsystem.catjsymonitor;    /* CATIMonitor */
using com.quavanex.catjsystem.catjsypersistency;    /* CATResultSet, CATPersistencyManager */
using com.quavanex.PPRNBbase.exception;    /* CATPPRAccessError */
using com.quavanex.PPRNBbase.query;    /* PPRCriteria */
using java.text;    /* Collator */
using java.util;    /* Vector */
using Integer = java.lang.Integer;
using StringBuffer = java.lang.StringBuffer;


namespace com.quavanex.PPRNBregistry.services.persistency.selectunder
{
public partial class PPRPersistencySelectUnderManager
{
  private const String COMPONENT_NAME = "PPRNBRegistry";

  /// <summary>
  /// One static trace monitor shared by all instances of the manager.
  /// </summary>
  private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");
  private bool _valid;
  private System.String _connectionName;


  public PPRPersistencySelectUnderManager()
  {
    _trace.traceText("Initilializing PPRPersistencySelectUnderManager...");
    _valid = false;
  }

  public virtual void init(CATEnvironment iEnv)
  {
    _trace.traceText("init "+iEnv.getName());
    
    initConnectionName(iEnv);
    
    testConnectionDriver();
  }

  public virtual void destroy()
  {
    _trace.traceText("destroy");
    _valid=false;
  }
  
  


  /// <summary>
  /// Either returns true or throws, so callers' if-blocks only ever run on the true path; error
  /// parameter 1 is the connection name, or "Null" when none was set.
  /// </summary>
  private bool isConnectionValid() // throws CATPPRAccessError
  {
    if (!_valid)
    {
      CATPPRAccessError error = new CATPPRAccessError(null, COMPONENT_NAME, "persist_query_conn_error");
      if (_connectionName == null)
        error.setParameter(1, "Null");
      else
        error.setParameter(1, _connectionName);
      throw error;
    }
    return(_valid);
  }
  
  
  
  public virtual void store(PPRPersistencySelectUnder sel) // throws CATPPRAccessError
  {
    _trace.traceText("PPRPersistencySelectUnderManager.store("+sel+")");
    if (isConnectionValid())
    {
      sel.doStore(_connectionName);
      // If doStore throws, the exception propagates and the status is left unchanged.
      sel.setSaveStatus(PPRPersistencySelectUnder.SAVED);
      _trace.traceText("PPRPersistencySelectUnderManager.store("+sel+") done!");
    }
  }
  
  
  public virtual void delete(PPRPersistencySelectUnder sel) // throws CATPPRAccessError
  {
    _trace.traceText("PPRPersistencySelectUnderManager.delete("+sel+")");
    if (isConnectionValid())
    {
      sel.doDelete(_connectionName);
      // A deleted record is marked TO_IGNORE rather than reset.
      sel.setSaveStatus(PPRPersistencySelectUnder.TO_IGNORE);
      _trace.traceText("PPRPersistencySelectUnderManager.delete("+sel.getId()+") done!");
    }
  }
  
  
  public virtual void delete(System.String uid) // throws CATPPRAccessError
  {
    _trace.traceText("PPRPersistencySelectUnderManager.delete("+uid+")");
    if (isConnectionValid())
    {
      // Deletes by id alone, with no record object whose status would need updating.
      PPRPersistencySelectUnder.doDelete(uid, _connectionName);
      _trace.traceText("PPRPersistencySelectUnderManager.delete("+uid+") done!");
    }
  }
  
  
  public virtual void update(PPRPersistencySelectUnder sel) // throws CATPPRAccessError
  {
    _trace.traceText("PPRPersistencySelectUnderManager.update("+sel+")");
    if (isConnectionValid())
    {
      sel.doUpdate(_connectionName);
      sel.setSaveStatus(PPRPersistencySelectUnder.SAVED);
      _trace.traceText("PPRPersistencySelectUnderManager.update("+sel+") done!");
    }
  }
  
  /// <summary>
  /// getParam encodes both the loading mode and the column layout: adding 10 means light loading,
  /// which skips the Value column, and the remainder 0 means AdapterID was selected while 1 means
  /// it was not. Example: light loading filtered by adapter gives 11, so criteria are skipped,
  /// getParam becomes 1, and Shared is read at row[2] and Selname at row[3], matching the four
  /// selected columns.
  /// </summary>
  private PPRPersistencySelectUnder getFromResultSet(CATResultSet rs, int getParam)
  {
    PPRPersistencySelectUnder selectUnder = new PPRPersistencySelectUnder();
    
    
    if (getParam < 10)
    {
      sbyte[] bytes = rs.getBytes("Value");
      // The signed bytes are reinterpreted as byte[] and decoded with the platform default
      // encoding before readCriteria parses them.
      PPRCriteria criteria = PPRCriteria.readCriteria(new java.io.StringReader(System.Text.Encoding.Default.GetString((byte[])(Array)bytes)));
      selectUnder.setCriteria(criteria);
    }
    else getParam -= 10;
    
    object[] row = rs.getRow();
    
    selectUnder.setId((System.String)row[0]);
    selectUnder.setUsername((System.String)row[1]);
    
    switch (getParam)
    {
      case 0:
        selectUnder.setAdapterId((System.String)row[2]);
        // Only the exact string "true" counts as shared; null or any other value gives false.
        selectUnder.setIsShared("true".Equals(row[3]));
        selectUnder.setSelectionName((System.String)row[4]);
        break;
        
      default:
        selectUnder.setIsShared("true".Equals(row[2]));
        selectUnder.setSelectionName((System.String)row[3]);
        break;
    }
    // Rows read from the table are already stored, so they are marked SAVED.
    selectUnder.setSaveStatus(PPRPersistencySelectUnder.SAVED);
    
    if (_trace.isTracing(1)) _trace.traceText("PPRPersistencySelectUnderManager getFromResultSet sel="+selectUnder);

    return(selectUnder);
  }


  public virtual Vector getPersistencySelectUnderListFor(CATSession session,
                                      System.String adapterId,
                                      int criteriaType) // throws CATPPRAccessError
  {
    return (Vector)getPersistencySelectUnderListFor(session, adapterId, new Integer(criteriaType), false, false);
  }
  
  public virtual int getPersistencySelectUnderCountFor(CATSession session,
                                      System.String adapterId,
                                      int criteriaType) // throws CATPPRAccessError
  {
    // In count mode the private method returns an Integer instead of a Vector, hence the cast.
    return ((Integer)getPersistencySelectUnderListFor(session, adapterId, new Integer(criteriaType), true, false)).intValue();                                      
  }

  public virtual Vector getPersistencySelectUnderListFor(CATSession session) // throws CATPPRAccessError
  {
    return (Vector)getPersistencySelectUnderListFor(session, null, null, false, false);  
  }
  

  public virtual Vector getPersistencySelectUnderListFor(CATSession session, bool isLightLoading) // throws CATPPRAccessError
  {
    return (Vector)getPersistencySelectUnderListFor(session, null, null, false, isLightLoading);  
  }
  
  
  /// <summary>
  /// Returns an Integer when isCount is true and a Vector otherwise; the public overloads cast
  /// according to the flag they pass.
  /// </summary>
  private Object getPersistencySelectUnderListFor(CATSession session,
                                      System.String adapterId,
                                      Integer criteriaType,
                                      bool isCount,
                                      bool isLightLoading) // throws CATPPRAccessError
  {
    Object res = (isCount)? new Integer(0): new Vector();
    
    
    if (isConnectionValid())
    {
      System.String username = session.getUser().getName();
      _trace.traceText("getPersistencySelectUnderListFor user:"+username+",adapterId:"+adapterId+",criteriaType:"+criteriaType);

      // Starts the getParam code for getFromResultSet: 10 for light loading, 0 for full loading.
      int startIndex = ((isLightLoading)? 10 : 0);
      String[] columns = null;
      String[] columnsToSelect;
      String[] columnTypes;
      Object[] values;
      String[] sortColumns;
      bool[] sortOrder;

      // Without an adapter the filter is on the user alone, and criteriaType is ignored.
      if (adapterId == null)
      {
        columns = new String[] {"Username"};
        
        columnTypes = new String[] {"="};
        values = new Object[] {username};
      }
      else
      {
        // An adapter filter drops AdapterID from the selected columns, which shifts the later
        // columns one place left; the +1 tells getFromResultSet about that shift.
        startIndex ++;

        columns = new String[] {
            "Username",
            "AdapterID",
            "CriterType"};
            
        columnTypes = new String[] {"=", "=", "="};
            
        values = new Object[] {username, adapterId, criteriaType};
      }
      
      if (isCount)
      {
        // Counting needs only the Id column and no sort order.
        columnsToSelect = new String[] {"Id"};
        
        sortColumns = new String[0];
        sortOrder = new bool[0];
      }
      else
      {
        // List results are sorted on Selname with the order flag true.
        sortColumns = new String[] {"Selname"};
        
        sortOrder = new bool[] {true};

        if (adapterId == null)
        {
          columnsToSelect = (isLightLoading)? 
                    new String[] {
                            "Id",
                            "Username",
                            "AdapterID",
                            "Shared",
                            "Selname"}:    
                    new String[] {
                            "Id",
                            "Username",
                            "AdapterID",
                            "Shared",
                            "Selname",
                            "Value"};

        }
        else
        {
          columnsToSelect = (isLightLoading)? 
                    new String[] {
                            "Id",
                            "Username",
                            "Shared",
                            "Selname"}:    
                    new String[] {
                            "Id",
                            "Username",
                            "Shared",
                            "Selname",
                            "Value"};
        }
      }

      Collator collator = null;
      bool useSelectExt = false;


      // A null result set is treated as selectExt not being supported by this connection, and
      // triggers the fallback below.
      CATResultSet rs = CATPersistencyManager.getConnection(_connectionName).selectExt (PPRPersistencySelectUnder.getStaticTableDef(),
                      columns,
                      columnTypes,
                      values,
                      columnsToSelect,
                      useSelectExt,
                      sortColumns,
                      sortOrder);
      

      if(rs == null)
      {
        _trace.traceText("selectExt not supported by "+CATPersistencyManager.getConnection(_connectionName));
        
        // Setting the collator here is what switches addSelectUnder into in-memory sorted
        // insertion, since plain select gets no sort columns.
        collator = Collator.getInstance();
        rs = CATPersistencyManager.getConnection(_connectionName).select (PPRPersistencySelectUnder.getStaticTableDef(),
                      columns,
                      values,
                      columnsToSelect);
      }

      _trace.traceText("getPersistencySelectUnderListFor rs.getCount()="+rs.getCount());

      // The count comes from rs.getCount, so rows are not iterated in count mode.
      if (isCount)
        res = new Integer(rs.getCount());
      else
      {
        Vector list = (Vector)res;
        while(rs.next())
        {
          PPRPersistencySelectUnder selectUnder = getFromResultSet(rs, startIndex);
          // AdapterID was not selected under an adapter filter, so it is restored from the
          // argument.
          if (adapterId != null) selectUnder.setAdapterId(adapterId);
          addSelectUnder(list, selectUnder, collator);
        }
      }

      // The result set is closed only on the normal path; an exception while reading rows skips
      // this close.
      rs.close();
    }
    
    return (res);
  }
  
  /// <summary>
  /// Inserts sel before the first element whose name compares greater, so equal names keep their
  /// arrival order. Example: with [A, C] and sel B, index is 1 and the list becomes [A, B, C]; with
  /// D no element is greater and it is appended. Without a collator it just appends, keeping the
  /// database order.
  /// </summary>
  private void addSelectUnder(Vector list, PPRPersistencySelectUnder sel, Collator collator)
  {
    if (collator != null)
    {
      // sorting
      int index = -1;
      for (int i=0; i<list.size(); i++)
        if (collator.compare(((PPRPersistencySelectUnder)list.elementAt(i)).getSelectionName(), sel.getSelectionName()) > 0)
        {
          index = i;
          break;
        }
      
      if (index == -1)
        list.addElement(sel);
      else
        list.insertElementAt(sel, index);
    }
    else list.addElement(sel);
  }

  /// <summary>
  /// Looks up one selection by id with all columns and layout code 0; returns null when no row
  /// matches, and the last row if several match.
  /// </summary>
  public virtual PPRPersistencySelectUnder getPersistencySelectUnder(CATSession session, System.String uid)  // throws CATPPRAccessError
  {
    PPRPersistencySelectUnder res = null;
    
    
    if (isConnectionValid())
    {
      String[] columns = {
            "Id"
      };
      Object[] values = {
            uid
      };
      String[] columnsToSelect = {
        "Id",
        "Username",
        "AdapterID",
        "Shared",
        "Selname",
        "Value"
      };
      CATResultSet rs = CATPersistencyManager.getConnection(_connectionName).select (PPRPersistencySelectUnder.getStaticTableDef(),
                      columns,
                      values,
                      columnsToSelect);
      _trace.traceText("getPersistencySelectUnder rs.getCount()="+rs.getCount());

      while(rs.next())
        res = getFromResultSet(rs, 0);

      rs.close();
    }
    return (res);
  }

  /// <summary>
  /// Formats an array as "{a, b, c}"; a null array gives "{}".
  /// </summary>
  private static String toString(Object[] tab)
  {
      StringBuffer sb = new StringBuffer("{");
      if (tab != null)
      {
        for (int i = 0; i < tab.Length; i++)
        {
          if (i > 0)
            sb.append(", ");
          sb.append(""+tab[i]);
        }
      }
      sb.append("}");
      return sb.ToString();
  }
}
}
