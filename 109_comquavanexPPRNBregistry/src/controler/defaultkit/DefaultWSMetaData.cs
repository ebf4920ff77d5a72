using System;
using com.quavanex.PPRNBregistry.controler.interfaces.type;


namespace com.quavanex.PPRNBregistry.controler.defaultkit {
  /// <summary>
  /// Default class for WSMetaData.
  /// </summary>
  /// <version>v6r1 2001</version>
  public class DefaultWSMetaData:WSMetaData {

    /// <summary>
    /// Meta data table columns
    /// </summary>
    public string[] meta_columns;
    /// <summary>
    /// Meta data table columns descriptions.
    /// </summary>
    public WSColumnDefinition[] definitions;

    /// <summary>
    /// Convenience constructor to allow quick table creation.
    /// All column definitions won't be set. 
    /// Method <tt>getColumnDefinition(int)</tt> will always return null.
    /// </summary>
    public DefaultWSMetaData(String[] columns)            
    { meta_columns=columns;
      // The definitions array has one empty slot per column. With null columns, definitions stay
      // null and the setter ignores every call.
      if(meta_columns!=null)
      definitions=new WSColumnDefinition[meta_columns.Length];
    }

    /// <summary>
    /// Convenience constructor to allow preset the table definition.
    /// </summary>
    public DefaultWSMetaData(String[] columns, WSColumnDefinition[] defs) 
    { meta_columns=columns;
      // The two arrays are not checked against each other, so they can differ in length.
      definitions=defs;
    }

    /// <summary>
    /// Method used to set column definition description for the
    /// column number <b>column</b>.
    /// The <b>column</b> parameter is set to 0 for the first column.
    /// <p>
    /// This method should be used for the definition of the query panel
    /// and the display panel.
    /// </summary>
    public virtual void setColumnDefinition(int column, WSColumnDefinition def) 
    { if(definitions!=null && definitions.Length>column)
      definitions[column]=def;
    }

    /// <summary>
    /// Method used to get the column definition description for the
    /// column number <b>column</b>.
    /// The <b>column</b> parameter is set to 0 for the first column.
    /// </summary>
    public virtual WSColumnDefinition getColumnDefinition(int column) 
    { if(definitions!=null && definitions.Length>column)
      return definitions[column];
      return null;
    }

    /// <summary>
    /// Method used to get the number of columns of a table.
    /// Just a technical equivalent of ResultSet wich do not allow array structure.
    /// This method should also be used for the query panel definition.
    /// </summary>
    public  virtual int getColumnCount() 
    { if(meta_columns!=null)
      return meta_columns.Length;
      return 0;
    }

    /// <summary>
    /// Method used to access a column by its name.
    /// </summary>
    public  virtual int getColumnIndex(String name) 
    { int index= -1;
      if(meta_columns!=null && name!=null) {
          int len=meta_columns.Length;
          // The first match wins, so duplicate column names resolve to the lowest index. If
          // nothing matches, the result is -1.
          for(int i=0; i<len && index==-1; i++) {
            if(name.Equals(meta_columns[i])) {
              index=i;
            }
          }
      }
      return index;
    }

    /// <summary>
    /// Method used to define the label of a the column of the table.
    /// </summary>
    public  virtual System.String getColumnLabel(int column) 
    { if(meta_columns!=null) {  
		// Text from the last "(" onward is dropped. For example, "Size(mm)" gives the label
		// "Size", and a name without "(" is returned unchanged.
		int indexID=meta_columns[column].LastIndexOf("(");
		if(indexID!= -1) 
			return meta_columns[column].Substring(0,indexID); 
		else return meta_columns[column];
      }
      // With no columns, the label is an empty string.
      return "";              
    }
  }
}
