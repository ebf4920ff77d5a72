using System;
using com.quavanex.PPRNBregistry.controler.interfaces.type;

namespace com.quavanex.PPRNBregistry.controler.defaultkit {
  /// <summary>
  /// Default implementation of ColumnDefinition interface.
  /// </summary>
  /// <seealso cref="WSColumnDefinition"></seealso>
  public class DefaultWSColumnDef:WSColumnDefinition {

    /// <summary>
    /// Type of the result column.
    /// </summary>
    public int _type;
    /// <summary>
    /// Mandatory flag.
    /// </summary>
    public bool _mandatory;
    /// <summary>
    /// Read only flag.
    /// </summary>
    public bool _readonly;
    /// <summary>
    /// Label name.
    /// </summary>
    public string _name;
    /// <summary>
    /// Operators list.
    /// </summary>
    public string[] _operators;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public DefaultWSColumnDef(int type) 
    { _type=type;
      _mandatory=false;
      // A new column is read-only and optional until changed.
      _readonly=true;
      // Null operators means operators do not apply to this column.
      _operators=null;
    }

    /// <summary>
    /// Method used to set column name value of the current column.
    /// </summary>
    public virtual void setName(System.String name) 
    { _name=name;
    }

    /// <summary>
    /// Method used to get the column name value of the current column.
    /// </summary>
    public virtual System.String getName() 
    { return _name;
    }

    /// <summary>
    /// Method used to get the value type of the current column.
    /// </summary>
    /// <returns>
    /// A constant as defined in <tt>WSColumnDefinition</tt> iinterface.
    /// </returns>
    /// <seealso cref="WSColumnDefinition"></seealso>
    public virtual int getValueType() 
    { return _type;
    }

    /// <summary>
    /// Method used to test whether <tt>this</tt> is mandatory in queries.
    /// </summary>
    public virtual bool isMandatory() 
    { return _mandatory;
    }

    /// <summary>
    /// Method used to set mandatory flag.
    /// </summary>
    public virtual void setMandatory(bool mandatory) 
    { _mandatory=mandatory;
    }

    /// <summary>
    /// Method used to know if the column value is readonly.
    /// </summary>
    public virtual bool readOnly() 
    { return _readonly;
    }

    /// <summary>
    /// Method used to set readonly flag.
    /// </summary>
    public virtual void setReadOnly(bool @readonly) 
    { _readonly=@readonly;
    }

    /// <summary>
    /// Method used to return operator list.
    /// A null value if not applicable.
    /// </summary>
    public virtual System.String[] getOperators() 
    { return _operators;
    }

    /// <summary>
    /// Method used to set the operators list.
    /// </summary>
    public virtual void setOperators(System.String[] operators) 
    { _operators=operators;
    }

    /// <summary>
    /// Indicates if the <tt>WSColumnDefinition</tt> should appear in the query editor.
    /// <p>CAUTION : Fields with such an id must be returned in the result of queries.
    /// Example : Aux_Id and/or Aux_PortalUID
    /// This method is now deprecated, using a sign at beginning of the name is recommended.
    ///  </summary>
    public virtual bool isVisible() 
    {
       // Columns whose names start with "Hidden_" are left out of the query editor but must still
       // come back in results. The name must be set before this is called.
       if(_name.StartsWith("Hidden_"))
       return false;
       else
       return true;
    }
  }
}
