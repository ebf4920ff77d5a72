using System;
using com.quavanex.PPRNBregistry.controler.interfaces.type;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBregistry.controler.defaultkit {
/// <summary>
/// Standard implementation of com.quavanex.pprnbregistry.controler.interfaces.type.WSResultSetExtended
/// </summary>
/// <seealso cref="WSResultSetExtended"></seealso>
  public class DefaultWSResultSet:WSResultSetExtended {

    /// <summary>
    /// Result set cells.
    /// </summary>
    public java.util.Vector  set_lines;
    /// <summary>
    /// Current row position.
    /// </summary>
    public int cursor;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public DefaultWSResultSet() 
    { set_lines=null;cursor= -1;
      // The row vector is never null after construction, and the cursor starts before the first
      // row.
      set_lines=new java.util.Vector(0);
    }

    /// <summary>
    /// Allocate structure for a number of lines.
    /// </summary>
    public DefaultWSResultSet(int lines)  
    { set_lines=null;cursor= -1;
      set_lines=new java.util.Vector(lines); }

    /// <summary>
    /// Get a physical row. The type of the row is
    /// defined by the user's API.
    /// </summary>
    public virtual System.Object getRow() { return set_lines.elementAt(cursor); }

    /// <summary>
    /// Add a physical row. The type of the row is
    /// defined by the user's API.
    /// </summary>
    public virtual void addRow(System.Object line) { set_lines.addElement(line); }

    /// <summary>
    /// Method used to get the value of the column specified from current row cursor.
    /// </summary>
    public virtual System.String getStringValue(int column) 
    { object value=getValueInLine((object[])set_lines.elementAt(cursor),column);
      // Missing values, such as a short row or a null cell, read as "" here but as null from
      // getValue.
      return (value!=null)?value.ToString():"";
    }

    /// <summary>
    /// Method used to get the value of the column specified from current row cursor.
    /// </summary>
    public virtual System.Object getValue(int column) 
    { return getValueInLine((object[])set_lines.elementAt(cursor),column);
    }

    /// <summary>
    /// Method used to get the value of a column specified.
    /// </summary>
    private object getValueInLine(object[] line,int column) 
    { if(line==null) return null;
      // Rows shorter than the column index yield null instead of throwing an exception.
      if(line.Length<=column) return null;
      return line[column];
    }


    /// <summary>
    /// Fetch row from position. The behavior depends upon
    /// the implementation. In a Database context, it invokes
    /// a cell lock.
    ///
    /// @return <b>True</b> if record is valid, <b>false</b> in
    /// other case.
    /// </summary>
    public virtual bool fetch(int position) 
    { if(position>=set_lines.size()) return false;
      // A negative position is not rejected here.
      cursor=position;
      return true;
    }

    /// <summary>
    /// Fetch next row.
    ///
    /// @return <b>True</b> if a next row is available, <b>false</b> in
    /// other case.
    /// </summary>
    public virtual bool next() 
    { if(cursor+1==set_lines.size()) return false;
      // After resetPosition, the first call moves to row 0. It returns false once the cursor is on
      // the last row.
      cursor++;
      return true;
    }

    /// <summary>
    /// Method used to reset cursor row position.
    /// </summary>
    public virtual void resetPosition() { cursor= -1; }

    /// <summary>
    /// Get total number of rows.
    /// </summary>
    public virtual int getRowCount() 
    { return (set_lines!=null)?set_lines.size(): 0; }

    /// <summary>
    /// Sorts the rows on a specific column.
    /// </summary>
    public virtual void sort(int column,bool ascending) 
    { if(set_lines!=null && !set_lines.isEmpty()) { 
      	// Array<Object[]> createArrayToSort
      	int arraySize=set_lines.size();
      	// Rows are copied out, sorted, and then put back, so the cursor keeps its index but may
      	// now point at a different row.
      	Object [] arrayToSort = new Object[arraySize];
	  	set_lines.copyInto(arrayToSort);
      	// Object[] sortArray into DefaultWSResultSet
	  	CATSortServices.sort(arrayToSort, new ResultSetComparator(this, column), ascending);
      	// Vector<Object> updateResultSet
      	set_lines.removeAllElements();
      	for (int i=0; i<arrayToSort.Length; i++)
		  set_lines.addElement(arrayToSort[i]);
      }
    }

    /// <summary> Comparator class of values to sort. </summary>
    private class ResultSetComparator : CATIComparator {
	    private int _column;
      	private java.text.Collator _collator = null;
	    private DefaultWSResultSet _outer;

	    public ResultSetComparator(DefaultWSResultSet outer, int column) 
	    {_outer = outer; _column = -1; _collator = null;_column= column;_collator = java.text.Collator.getInstance();_collator.setStrength(java.text.Collator.SECONDARY);}

	    public virtual int compareIntegers(java.lang.Integer arg0, java.lang.Integer arg1) 
	    {	if (arg0==null) return (arg1==null)?0:-1;
		    if (arg1==null) return 1;
		    else 
		    {
		      int arg0Value = arg0.intValue();
		      int arg1Value = arg1.intValue();
		      return (arg0Value < arg1Value)?- 1:((arg0Value == arg1Value)?0: 1);
	    	}
	  }

	  public virtual int compareDates(java.util.Date arg0, java.util.Date arg1) 
	  {
	    if (arg0==null) return (arg1!=null)?-1:0;
	    else if (arg1==null) return 1;
	    else 
	        return (arg0.before(arg1)?-1:(arg0.Equals(arg1)?0:1));
	  }

	  public virtual int compare(System.Object arg0, System.Object arg1) 
	  {
	    object value0=_outer.getValueInLine((object[])arg0,_column);
	    object value1=_outer.getValueInLine((object[])arg1,_column);

	    // Numeric or date order is used only when both cells have the same type. Any other mix is
	    // compared as text, with null treated as "". For example, 10 and "9" compare as text, so
	    // "10" comes before "9".
	    if(value0 is java.lang.Integer && value1 is java.lang.Integer) 
		    return compareIntegers(((java.lang.Integer)value0),((java.lang.Integer)value1));
	    else if(value0 is java.util.Date && value1 is java.util.Date) 
		    return compareDates(((java.util.Date)value0),((java.util.Date)value1));
	    else
            return _collator.compare((value0!=null)?value0.ToString():"",(value1!=null)?value1.ToString():"");
	  }
  }
  }
}
