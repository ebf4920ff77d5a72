using System;
using com.quavanex.PPRNBregistry.controler.interfaces.type; 
namespace com.quavanex.PPRNBregistry.controler.defaultkit {
  /// <summary>
  /// Data result set implementation.
  /// </summary>
  /// @version v6r1 2002
  public class DefaultWSDatasResultSet:WSDatasResultSetExtended {

    public WSMetaData _metadata;
    public WSResultSet _resultset;
    private String _tableName;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public DefaultWSDatasResultSet(String tableName) 
    { _metadata=null;
      // Metadata and rows stay null until the setters are called.
      _resultset=null;
      _tableName=tableName;
    }

    /// <summary> Convenience constructor. </summary>
    public DefaultWSDatasResultSet(String tableName, WSMetaData metadata, WSResultSet resultset) 
    { _metadata=metadata;
      _resultset=resultset;
      _tableName=tableName;
    }

    /// <summary>
    /// Method used to get the name of the table.
    /// </summary>
    public virtual System.String getTableName() 
    { return _tableName;
    }

    /// <summary>
    /// Method used to set the ResultSet metadata.
    /// </summary>
    public virtual void setMetaData(WSMetaData metadata) 
    { _metadata=metadata;
    }

    /// <summary>
    /// Method used to get the metadata of the current DatasResultSet.
    /// </summary>
    public virtual WSMetaData getMetaData() 
    { return _metadata;
    }

    /// <summary>
    /// Method used to set the resultset.
    /// </summary>
    public virtual void setResultSet(WSResultSet resultset) 
    { _resultset=resultset;
    }

    /// <summary>
    /// Method used to get the result table.
    /// </summary>
    public virtual WSResultSet getResultSet() 
    { return _resultset;
    }

    /// <summary>
    /// Method used to sort the table
    /// using the column specified by <b>column</b> parameter.
    /// </summary>
    public virtual void sort(int column,bool ascending) 
    { if(_resultset is WSResultSetExtended)
      ((WSResultSetExtended)_resultset).sort(column,ascending);
    }
  }
}
