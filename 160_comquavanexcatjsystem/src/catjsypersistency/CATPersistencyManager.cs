using System;

namespace com.quavanex.catjsystem.catjsypersistency
{
	/// <summary>
	/// The named database connections of the framework (e.g. "JSystem", which holds the CATSESSION
	/// table). createInstance declares a name with its repository URL, an Npgsql connection string
	/// of a PostgreSQL database; getConnection gives its CATConnection.
	/// </summary>
	public sealed class CATPersistencyManager
	{
		private static java.util.Hashtable _connections = new java.util.Hashtable();

		public static CATConnection createInstance(string iName, string[] iRepositoryURLs)
		{
			if (iRepositoryURLs == null || iRepositoryURLs.Length == 0 || iRepositoryURLs[0] == null)
				throw new CATPersistencyException("No repository URL for connection " + iName);
			CATConnection c = new CATConnection(iName, iRepositoryURLs[0]);
			_connections.put(iName, c);
			return c;
		}

		/// <summary>The connection declared under iName, or null.</summary>
		public static CATConnection getConnection(string iName)
		{
			return (CATConnection)_connections.get(iName);
		}
	}

	public interface CATIPersistencyConnection
	{
		string getName();
		CATResultSet select(CATTable iTable, string[] iWhereColumns, object[] iValues, string[] iSelectColumns);
		CATResultSet selectExt(CATTable iTable, string[] iWhereColumns, string[] iOperators, object[] iValues, string[] iSelectColumns, bool iDistinct, string[] iOrderBy, bool[] iAscendings);
		int insert(CATTable iTable, CATRow iRow);
		int update(CATTable iTable, CATRow iRow, string[] iWhereColumns, object[] iValues);
		int delete(CATTable iTable, string[] iWhereColumns, string[] iOperators, object[] iValues);
	}

	public class CATPersistencyException : java.lang.RuntimeException
	{
		public CATPersistencyException(string iMessage) : base(iMessage)
		{
		}
	}

	/// <summary>A failure reported by the database itself.</summary>
	public class CATGenericException : CATPersistencyException
	{
		public CATGenericException(string iMessage) : base(iMessage)
		{
		}
	}
}
