using System;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>A column of a table definition.</summary>
	public abstract class CATColumn
	{
		private string _name;

		protected CATColumn(string iName)
		{
			_name = iName;
		}

		public virtual string getName()
		{
			return _name;
		}

		/// <summary>The column's SQL type.</summary>
		public abstract string getSqlType();
	}

	public class CATColumnString : CATColumn
	{
		private int _length;

		public CATColumnString(string iName, int iLength) : base(iName)
		{
			_length = iLength;
		}

		public override string getSqlType()
		{
			return "VARCHAR(" + _length + ")";
		}
	}

	/// <summary>Bytes of any length (sbyte[] on the Java side).</summary>
	public class CATColumnBlob : CATColumn
	{
		public CATColumnBlob(string iName) : base(iName)
		{
		}

		public override string getSqlType()
		{
			return "BYTEA";
		}
	}

	/// <summary>A table definition: its name and columns. The table is made in the database on first use.</summary>
	public class CATTable
	{
		private string _name;
		private CATColumn[] _columns;

		public CATTable(string iName, CATColumn[] iColumns)
		{
			_name = iName;
			_columns = iColumns;
		}

		public virtual string getName()
		{
			return _name;
		}

		public virtual CATColumn[] getColumns()
		{
			return _columns;
		}

		public virtual CATColumn getColumn(string iName)
		{
			foreach (CATColumn c in _columns)
				if (string.Equals(c.getName(), iName, StringComparison.OrdinalIgnoreCase))
					return c;
			// Undeclared names throw here, so only declared column names reach the SQL built from
			// them.
			throw new CATPersistencyException("No column " + iName + " in table " + _name);
		}

		public virtual string getCreateStatement()
		{
			string[] cols = new string[_columns.Length];
			for (int i = 0; i < cols.Length; i++)
				cols[i] = _columns[i].getName() + " " + _columns[i].getSqlType();
			// An existing table is left as it is, even if its columns differ from this definition.
			return "CREATE TABLE IF NOT EXISTS " + _name + " (" + string.Join(", ", cols) + ")";
		}
	}

	/// <summary>The values of one row, by column name.</summary>
	public class CATRow
	{
		private CATTable _table;
		private java.util.Hashtable _values = new java.util.Hashtable();

		public CATRow(CATTable iTable)
		{
			_table = iTable;
		}

		public virtual CATTable getTable()
		{
			return _table;
		}

		public virtual void set(string iColumn, object iValue)
		{
			// Called only for its check: an undeclared column throws before anything is stored.
			_table.getColumn(iColumn);
			// A null value removes the column, so insert and update leave it out. Keys keep the
			// caller's spelling, and get must use the same spelling.
			if (iValue == null)
				_values.remove(iColumn);
			else
				_values.put(iColumn, iValue);
		}

		public virtual object @get(string iColumn)
		{
			return _values.get(iColumn);
		}

		public virtual java.util.Enumeration getColumnNames()
		{
			return _values.keys();
		}
	}

	/// <summary>The rows a select gave, read with next() then the getters (columns by 1-based index or by name).</summary>
	public partial class CATResultSet
	{
		private string[] _columns;
		private java.util.Vector _rows;
		/// <summary>
		/// -1 means before the first row, until next() is called.
		/// </summary>
		private int _current = -1;

		public CATResultSet(string[] iColumns, java.util.Vector iRows)
		{
			_columns = iColumns;
			_rows = iRows;
		}

		public virtual int getCount()
		{
			return _rows.size();
		}

		public virtual bool next()
		{
			// The first next() moves to row 0. Past the end it returns false and the index keeps
			// growing.
			return ++_current < _rows.size();
		}

		public virtual void close()
		{
			// Moving past the end makes later next() calls return false.
			_current = _rows.size();
		}

		public virtual object getObject(int iColumn)
		{
			// Columns are 1-based: getObject(1) is row[0].
			return ((object[])_rows.elementAt(_current))[iColumn - 1];
		}

		public virtual object getObject(string iColumn)
		{
			for (int i = 0; i < _columns.Length; i++)
				if (string.Equals(_columns[i], iColumn, StringComparison.OrdinalIgnoreCase))
					return getObject(i + 1);
			throw new CATPersistencyException("No column " + iColumn + " selected");
		}

		public virtual string getString(int iColumn)
		{
			object o = getObject(iColumn);
			return o == null ? null : o.ToString();
		}

		public virtual string getString(string iColumn)
		{
			object o = getObject(iColumn);
			return o == null ? null : o.ToString();
		}

		public virtual sbyte[] getBytes(int iColumn)
		{
			// A null value stays null; a value that is not bytes makes the cast throw.
			return (sbyte[])(Array)getObject(iColumn);
		}

		public virtual sbyte[] getBytes(string iColumn)
		{
			return (sbyte[])(Array)getObject(iColumn);
		}
	}
}
