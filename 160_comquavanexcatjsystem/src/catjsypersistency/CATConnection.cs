using System;
using System.Data.Common;
using System.Text;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>
	/// One named repository; each call opens a pooled ADO.NET connection. Values always go as
	/// parameters; a table is made (CREATE TABLE IF NOT EXISTS) the first time this connection uses it.
	/// </summary>
	public class CATConnection : CATIPersistencyConnection
	{
		private string _name;
		private string _url;
		/// <summary>
		/// Names of tables already created by this object; another CATConnection will run CREATE
		/// again.
		/// </summary>
		private java.util.Hashtable _created = new java.util.Hashtable();

		public CATConnection(string iName, string iURL)
		{
			_name = iName;
			_url = iURL;
		}

		public virtual string getName()
		{
			return _name;
		}

		/// <summary>Throws CATPersistencyException when the database cannot be reached.</summary>
		public virtual void check()
		{
			// Opens one connection and closes it at once.
			open().Close();
		}

		/// <summary>
		/// Nothing is held between calls; each call's connection is closed by its using block.
		/// </summary>
		public virtual void close()
		{
		}

		private DbConnection open()
		{
			try
			{
				// Npgsql pools connections per connection string, so opening per call reuses
				// pooled ones.
				DbConnection c = new Npgsql.NpgsqlConnection(_url);
				c.Open();
				return c;
			}
			catch (Exception e)
			{
				// Any open failure, a malformed URL included, becomes a CATPersistencyException.
				throw new CATPersistencyException(_name + ": " + e.Message);
			}
		}

		private int run(CATTable iTable, string iSql, object[] iValues, java.util.Vector oRows)
		{
			try
			{
				using (DbConnection c = open())
				{
					// A failing CREATE throws before the name is stored, so the next call tries
					// again.
					if (iTable != null && _created.get(iTable.getName()) == null)
					{
						using (DbCommand create = c.CreateCommand())
						{
							create.CommandText = iTable.getCreateStatement();
							create.ExecuteNonQuery();
						}
						_created.put(iTable.getName(), iTable);
					}
					using (DbCommand cmd = c.CreateCommand())
					{
						cmd.CommandText = iSql;
						for (int i = 0; iValues != null && i < iValues.Length; i++)
						{
							DbParameter p = cmd.CreateParameter();
							// The names p0, p1... match the "@p" marks made by where, insert and
							// update. iValues must follow the marks' order.
							p.ParameterName = "p" + i;
							object v = iValues[i];
							// Java values are turned into ADO.NET ones: null becomes DBNull,
							// sbyte[] is viewed as byte[], and java.lang.Integer becomes int.
							p.Value = v == null ? DBNull.Value : v is sbyte[] ? (byte[])(Array)v : v is java.lang.Integer ? ((java.lang.Integer)v).intValue() : v;
							cmd.Parameters.Add(p);
						}
						if (oRows == null)
							return cmd.ExecuteNonQuery();
						using (DbDataReader r = cmd.ExecuteReader())
							while (r.Read())
							{
								object[] row = new object[r.FieldCount];
								r.GetValues(row);
								for (int i = 0; i < row.Length; i++)
									row[i] = row[i] is DBNull ? null : row[i] is byte[] ? (sbyte[])(Array)row[i] : row[i];
								oRows.addElement(row);
							}
						// This counts every row in oRows, including any it held before the call.
						return oRows.size();
					}
				}
			}
			catch (DbException e)
			{
				throw new CATGenericException(_name + ": " + e.Message);
			}
		}

		private static string where(CATTable iTable, string[] iColumns, string[] iOperators, int iFirst)
		{
			if (iColumns == null || iColumns.Length == 0)
				return "";
			StringBuilder sb = new StringBuilder(" WHERE ");
			for (int i = 0; i < iColumns.Length; i++)
			{
				// A missing operator means "=". Operators are trimmed and upper-cased, then
				// checked against a fixed list because they go into the SQL text.
				string op = iOperators == null || iOperators[i] == null ? "=" : iOperators[i].Trim().ToUpperInvariant();
				if (Array.IndexOf(new string[] { "=", "<>", "<", "<=", ">", ">=", "LIKE" }, op) < 0)
					throw new CATPersistencyException("Bad operator " + op);
				// iFirst offsets the marks so a WHERE can follow other marks. Example: after 2 SET
				// columns the first WHERE mark is @p2.
				sb.Append(i > 0 ? " AND " : "").Append(iTable.getColumn(iColumns[i]).getName()).Append(' ').Append(op).Append(" @p").Append(iFirst + i);
			}
			return sb.ToString();
		}

		public virtual CATResultSet select(CATTable iTable, string[] iWhereColumns, object[] iValues, string[] iSelectColumns)
		{
			return selectExt(iTable, iWhereColumns, null, iValues, iSelectColumns, false, null, null);
		}

		public virtual CATResultSet selectExt(CATTable iTable, string[] iWhereColumns, string[] iOperators, object[] iValues, string[] iSelectColumns, bool iDistinct, string[] iOrderBy, bool[] iAscendings)
		{
			string[] cols = new string[iSelectColumns.Length];
			for (int i = 0; i < cols.Length; i++)
				cols[i] = iTable.getColumn(iSelectColumns[i]).getName();
			// Result columns keep the order of iSelectColumns, so CATResultSet indexes match it.
			string sql = "SELECT " + (iDistinct ? "DISTINCT " : "") + string.Join(", ", cols) + " FROM " + iTable.getName() + where(iTable, iWhereColumns, iOperators, 0);
			for (int i = 0; iOrderBy != null && i < iOrderBy.Length; i++)
				sql += (i == 0 ? " ORDER BY " : ", ") + iTable.getColumn(iOrderBy[i]).getName() + (iAscendings != null && !iAscendings[i] ? " DESC" : "");
			java.util.Vector rows = new java.util.Vector();
			run(iTable, sql, iValues, rows);
			return new CATResultSet(iSelectColumns, rows);
		}

		public virtual int insert(CATTable iTable, CATRow iRow)
		{
			java.util.Vector names = new java.util.Vector();
			// Column order comes from the row's hashtable. cols, marks and values are filled in
			// one loop so they stay aligned.
			for (java.util.Enumeration e = iRow.getColumnNames(); e.hasMoreElements(); )
				names.addElement(e.nextElement());
			string[] cols = new string[names.size()];
			string[] marks = new string[cols.Length];
			object[] values = new object[cols.Length];
			for (int i = 0; i < cols.Length; i++)
			{
				cols[i] = iTable.getColumn((string)names.elementAt(i)).getName();
				marks[i] = "@p" + i;
				values[i] = iRow.get((string)names.elementAt(i));
			}
			return run(iTable, "INSERT INTO " + iTable.getName() + " (" + string.Join(", ", cols) + ") VALUES (" + string.Join(", ", marks) + ")", values, null);
		}

		public virtual int update(CATTable iTable, CATRow iRow, string[] iWhereColumns, object[] iValues)
		{
			java.util.Vector names = new java.util.Vector();
			for (java.util.Enumeration e = iRow.getColumnNames(); e.hasMoreElements(); )
				names.addElement(e.nextElement());
			string[] sets = new string[names.size()];
			// WHERE values follow the SET values. Example: 3 SET columns and 2 WHERE values use
			// @p0..@p2, then @p3 and @p4.
			object[] values = new object[sets.Length + (iValues == null ? 0 : iValues.Length)];
			for (int i = 0; i < sets.Length; i++)
			{
				sets[i] = iTable.getColumn((string)names.elementAt(i)).getName() + " = @p" + i;
				values[i] = iRow.get((string)names.elementAt(i));
			}
			if (iValues != null)
				iValues.CopyTo(values, sets.Length);
			// No operators are passed, so every WHERE column is compared with "=".
			return run(iTable, "UPDATE " + iTable.getName() + " SET " + string.Join(", ", sets) + where(iTable, iWhereColumns, null, sets.Length), values, null);
		}

		public virtual int delete(CATTable iTable, string[] iWhereColumns, string[] iOperators, object[] iValues)
		{
			return run(iTable, "DELETE FROM " + iTable.getName() + where(iTable, iWhereColumns, iOperators, 0), iValues, null);
		}

		public override string ToString()
		{
			return "CATConnection[" + _name + "]";
		}
	}
}
