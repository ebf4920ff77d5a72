/*
 * Stores, deletes, updates and loads saved queries in a persistency table through a named
 * connection, and lists or counts the current user's saved queries. init resolves the connection
 * name and tests the driver. Every operation after that goes through isConnectionValid, which
 * throws while _valid is false, as it is after construction and after destroy. The listing path
 * builds the where clause, column list and ordering, and asks the connection for a sorted select.
 * If that is unsupported, it falls back to an unsorted select and sorts by collator as rows
 * arrive. Each row becomes a PPRPersistencyQuery through getFromResultSet, whose column layout
 * follows an offset code.
 */
namespace com.quavanex.PPRNBregistry.services.persistency.query
{
	using System;
	using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using jlStringBuffer = java.lang.StringBuffer;
	using jlInteger = java.lang.Integer;
	using Vector = java.util.Vector;
	using Collator = java.text.Collator;
	using StringReader = java.io.StringReader;
	using CATEnvironment = com.quavanex.catjsystem.catjsyenv.CATEnvironment;
	using CATResultSet = com.quavanex.catjsystem.catjsypersistency.CATResultSet;
	using CATIPersistencyConnection = com.quavanex.catjsystem.catjsypersistency.CATIPersistencyConnection;
	using CATPersistencyManager = com.quavanex.catjsystem.catjsypersistency.CATPersistencyManager;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATPPRAccessError = com.quavanex.PPRNBbase.exception.CATPPRAccessError;
	using PPRCriteria = com.quavanex.PPRNBbase.query.PPRCriteria;

	public partial class PPRPersistencyQueryManager
	{
		private const string COMPONENT_NAME = "PPRNBRegistry";
		private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");
		/// <summary>
		/// False after the constructor and after destroy; while it is false, every public operation
		/// fails with persist_query_conn_error.
		/// </summary>
		private bool _valid;
		/// <summary>
		/// Name passed to CATPersistencyManager.getConnection and to the query's do* calls; it is
		/// also the parameter of the connection error, shown as "Null" when unset.
		/// </summary>
		private string _connectionName;

		public PPRPersistencyQueryManager() { _trace.traceText("Initilializing PPRPersistencyQueryManager..."); _valid = false; }

		public virtual void init(CATEnvironment iEnv) { _trace.traceText(new jlStringBuffer().append("init ").append(iEnv.getName()).ToString()); initConnectionName(iEnv); testConnectionDriver(); }

		/// <summary>
		/// destroy only clears the flag and keeps _connectionName, so the connection error raised
		/// after destroy still names that connection.
		/// </summary>
		public virtual void destroy() { _trace.traceText("destroy"); _valid = false; }

		/// <summary>
		/// Never returns false: it either throws CATPPRAccessError or returns true, so each
		/// caller's if block always runs when reached, and the error otherwise propagates to the
		/// caller.
		/// </summary>
		private bool isConnectionValid() {
			if (!_valid) {
				CATPPRAccessError error = new CATPPRAccessError(null, COMPONENT_NAME, "persist_query_conn_error");
				if (_connectionName == null)
					error.setParameter(1, "Null");
				else
					error.setParameter(1, _connectionName);
				throw error;
			}
			return _valid;
		}

		public virtual void store(PPRPersistencyQuery query) {
			_trace.traceText(new jlStringBuffer().append(new jlStringBuffer().append("PPRPersistencyQueryManager.store(").append(query).ToString()).append(")").ToString());
			if (isConnectionValid()) {
				query.doStore(_connectionName);
				// SAVED follows a successful store or update and TO_IGNORE a delete. If the do*
				// call throws, the status is not set.
				query.setSaveStatus(PPRPersistencyQuery.SAVED);
				_trace.traceText(new jlStringBuffer().append(new jlStringBuffer().append("PPRPersistencyQueryManager.store(").append(query).ToString()).append(") done!").ToString());
			}
		}

		public virtual void delete(PPRPersistencyQuery query) {
			_trace.traceText(new jlStringBuffer().append(new jlStringBuffer().append("PPRPersistencyQueryManager.delete(").append(query).ToString()).append(")").ToString());
			if (isConnectionValid()) {
				query.doDelete(_connectionName);
				query.setSaveStatus(PPRPersistencyQuery.TO_IGNORE);
				_trace.traceText(new jlStringBuffer().append(new jlStringBuffer().append("PPRPersistencyQueryManager.delete(").append(query.getId()).ToString()).append(") done!").ToString());
			}
		}

		public virtual void delete(string uid) {
			_trace.traceText(new jlStringBuffer().append(new jlStringBuffer().append("PPRPersistencyQueryManager.delete(").append(uid).ToString()).append(")").ToString());
			if (isConnectionValid()) {
				// This overload has no query object, so it deletes by id without changing any save
				// status.
				PPRPersistencyQuery.doDelete(uid, _connectionName);
				_trace.traceText(new jlStringBuffer().append(new jlStringBuffer().append("PPRPersistencyQueryManager.delete(").append(uid).ToString()).append(") done!").ToString());
			}
		}

		public virtual void update(PPRPersistencyQuery query) {
			_trace.traceText(new jlStringBuffer().append(new jlStringBuffer().append("PPRPersistencyQueryManager.update(").append(query).ToString()).append(")").ToString());
			if (isConnectionValid()) {
				query.doUpdate(_connectionName);
				query.setSaveStatus(PPRPersistencyQuery.SAVED);
				_trace.traceText(new jlStringBuffer().append(new jlStringBuffer().append("PPRPersistencyQueryManager.update(").append(query).ToString()).append(") done!").ToString());
			}
		}

		/// <summary>
		/// getParam encodes the row layout. Values under 10 mean a full row whose Value column
		/// holds the serialized criteria, and 10 or more mean light loading with no Value column.
		/// After the 10 is removed, 0 means AdapterID sits at index 2, and any other value means
		/// there is no adapter column. The callers shown pass 0, 1, 10 or 11.
		/// </summary>
		private PPRPersistencyQuery getFromResultSet(CATResultSet rs, int getParam) {
			PPRPersistencyQuery persistencyQuery = new PPRPersistencyQuery();
			
			sbyte[] queryCriteriaBytes;
			if ( getParam < 10 )
			{
					queryCriteriaBytes = rs.getBytes("Value");
					StringReader streader     = new StringReader (System.Text.Encoding.Default.GetString((byte[]) (Array) queryCriteriaBytes));
					PPRCriteria queryCriteria = PPRCriteria.readCriteria(streader);
					persistencyQuery.setCriteria(queryCriteria);
			}
			else
				getParam -= 10;
			// The row is read by position, so the indexes below must match the order of the select
			// columns the caller built.
			object[] row = rs.getRow();
			persistencyQuery.setId((string) row[0]);
			persistencyQuery.setUsername((string) row[1]);
			switch ( getParam ) 
			{
				default: 
					// Shared is true only when the column value equals the string "true"; any
					// other value, including null, gives false.
					persistencyQuery.setIsShared("true".Equals(row[2]));
					persistencyQuery.setQueryName((string) row[3]);
                break;
				// Case 0 is the layout with AdapterID selected: codes 0 and 10 from listing
				// without an adapter filter, and code 0 from getPersistencyQuery.
				case 0: 
					persistencyQuery.setAdapterId((string) row[2]);
					persistencyQuery.setIsShared("true".Equals(row[3]));
					persistencyQuery.setQueryName((string) row[4]);
                break;
			}
			// Loaded queries take the same SAVED status that store and update set, since they match
			// the database.
			persistencyQuery.setSaveStatus(PPRPersistencyQuery.SAVED); 

			if (_trace.isTracing(1))
				_trace.traceText(new jlStringBuffer().append("PPRPersistencyQueryManager getFromResultSet persistencyQuery=").append(persistencyQuery).ToString());        
			
			return persistencyQuery;
		}

		/// <summary>
		/// The public overloads delegate to the private worker and cast its object result to Vector
		/// or jlInteger depending on isCount. The overloads without an adapter pass a null
		/// adapterId and queryType, which filters by user only.
		/// </summary>
		public virtual Vector getPersistencyQueryListFor(CATSession session, string adapterId, int queryType) { return (Vector) getPersistencyQueryListFor(session, adapterId, new jlInteger(queryType), false, false); }

		public virtual int getPersistencyQueryCountFor(CATSession session, string adapterId, int queryType) { return ((jlInteger) getPersistencyQueryListFor(session, adapterId, new jlInteger(queryType), true, false)).intValue(); }

		public virtual Vector getPersistencyQueryListFor(CATSession session) {  return (Vector) getPersistencyQueryListFor(session, null, null, false, false); }

		public virtual Vector getPersistencyQueryListFor(CATSession session, bool isLightLoading) {
			return (Vector) getPersistencyQueryListFor(session, null, null, false, isLightLoading);
		}

		private object getPersistencyQueryListFor(CATSession session, string adapterId, jlInteger queryType, bool isCount, bool isLightLoading) {
			object ret;
			if (isCount)
				ret = new jlInteger(0); else
				ret = new Vector();
			if (isConnectionValid()) {
				string user = session.getUser().getName();
				_trace.traceText(new jlStringBuffer().append(new jlStringBuffer().append(new jlStringBuffer().append(new jlStringBuffer().append(new jlStringBuffer().append("getPersistencyQueryListFor user:").append(user).ToString()).append(",adapterId:").ToString()).append(adapterId).ToString()).append(",queryType:").ToString()).append(queryType).ToString());
				// offset becomes the getParam code for getFromResultSet: 0 for a full load or 10
				// for light loading, plus 1 when an adapter filter drops the AdapterID column. For
				// example, light loading for one adapter gives 10 + 1 = 11, so rows are read
				// without Value and with Shared at index 2.
				int offset = !isLightLoading ? 0 : 10;
				string[] whereClauseColumns;
				string[] lstSelectColumn;
				string[] orderByColumns;
				string[] comparisonOperators;
				object[] values;
				bool[] ascendings;
				Collator collator;
				bool distinct;
				CATResultSet rs;
				PPRPersistencyQuery persistencyQuery;
				Vector list;

				if (adapterId == null) {
					whereClauseColumns = new string[] { "Username" };
					comparisonOperators = new string[] { "=" };
					values = new object[] { user };
				} else {
					offset++;
					whereClauseColumns = new string[] { "Username", "AdapterID", "Querytype" };
					comparisonOperators = new string[] { "=", "=", "=" };
					values = new object[] { user, adapterId, queryType };
				}

				if (isCount) {
					lstSelectColumn = new string[] {"Id"};
					orderByColumns = new string[] { };
					ascendings = new bool[] { };
				} else {
					orderByColumns = new string[] { "Queryname" }; 
					ascendings = new bool[] { true };
					// Without an adapter filter, AdapterID is selected so that each query keeps
					// its stored adapter. With a filter, the column is dropped and the known
					// adapterId is set on each query after loading.
					if (adapterId == null)
					{
						if (isLightLoading)
						                lstSelectColumn = new string[5];
						else
								lstSelectColumn = new string[6];
						lstSelectColumn[0] = "Id";
						lstSelectColumn[1] = "Username";
						lstSelectColumn[2] = "AdapterID";
						lstSelectColumn[3] = "Shared";
						lstSelectColumn[4] = "Queryname";
						// Value is the last column, so light loading drops it by shortening the
						// array by one without shifting the other indexes.
						if ( !isLightLoading )
								lstSelectColumn[5] = "Value";
					}
					else
					{
						if (isLightLoading)
								lstSelectColumn = new string[4];
						else
								lstSelectColumn = new string[5];
						lstSelectColumn[0] = "Id";
						lstSelectColumn[1] = "Username";
						lstSelectColumn[2] = "Shared";
						lstSelectColumn[3] = "Queryname";
						if ( !isLightLoading )
								lstSelectColumn[4] = "Value";
					}
				}

				collator = null;
				distinct = false;
				
				CATIPersistencyConnection t = CATPersistencyManager.getConnection(_connectionName);
				rs = t.selectExt(PPRPersistencyQuery.getStaticTableDef(),
								 whereClauseColumns, comparisonOperators,
								 values, lstSelectColumn, distinct,
								 orderByColumns, ascendings);
				// A null result means the connection does not support selectExt. The plain select
				// has no ordering or operators, so the collator then sorts the rows by query name
				// as they are added.
				if (rs == null) {
					_trace.traceText(new jlStringBuffer().append("selectExt not supported by ").append(CATPersistencyManager.getConnection(_connectionName)).ToString());
					// need to sort when using query without sorting
					collator = Collator.getInstance();
					rs = CATPersistencyManager.getConnection(_connectionName).select(PPRPersistencyQuery.getStaticTableDef(), whereClauseColumns, values, lstSelectColumn);
				}
				_trace.traceText(new jlStringBuffer().append("getPersistencyQueryListFor rs.getCount()=").append(rs.getCount()).ToString());

				if (isCount)
					ret = new jlInteger(rs.getCount());
				else {
					list = (Vector) ret;
					while(rs.next()) {
						persistencyQuery = getFromResultSet(rs, offset);
						if (adapterId != null)
							persistencyQuery.setAdapterId(adapterId);
						addQuery(list, persistencyQuery, collator);
					}
				}
				rs.close();
			}
			return ret;
		}
		/// <summary>
		/// Keeps the list ordered as queries are inserted. The new query goes before the first
		/// element whose name collates greater, so equal names stay in arrival order. For example,
		/// with names [A, C] and a new B, compare(A, B) is not above 0 but compare(C, B) is, so B
		/// lands at index 1. Without a collator, the database order is kept.
		/// </summary>
		private void addQuery(Vector list, PPRPersistencyQuery persistencyQuery, Collator collator) {
			if ( collator != null)
			{
				int insertIndex = -1;
				for (int i = 0; i < list.size(); i++)
					if ( collator.compare(((PPRPersistencyQuery) list.elementAt(i)).getQueryName(), persistencyQuery.getQueryName()) > 0 ) 
					{
						insertIndex = i;
						break;
					}
				if (insertIndex == -1)
					list.addElement(persistencyQuery);
				else
					list.insertElementAt(persistencyQuery, insertIndex);
			} 
			else
				list.addElement(persistencyQuery);
		}

		/// <summary>
		/// Loads one query by Id with all six columns and layout code 0. No match returns null, and
		/// if several rows match, the last one read wins.
		/// </summary>
		public virtual PPRPersistencyQuery getPersistencyQuery(CATSession session, string uid) {
			PPRPersistencyQuery persistencyQuery = null;
			if (isConnectionValid()) {
				string[] whereClauseColumns = new string[] {"Id"};
				string[] lstSelectColumn;
				object[] values = new object[] { uid };
				lstSelectColumn = new string[] {"Id", "Username", "AdapterID", "Shared", "Queryname", "Value"};
				CATResultSet rs = CATPersistencyManager.getConnection(_connectionName).select(PPRPersistencyQuery.getStaticTableDef(),
																							  whereClauseColumns, values,
																							  lstSelectColumn);
				_trace.traceText(new jlStringBuffer().append("getPersistencyQueryListFor rs.getCount()=").append(rs.getCount()).ToString());
				while(rs.next())
					persistencyQuery = getFromResultSet(rs, 0);
				rs.close();
			}
			return persistencyQuery;
		}

		/// <summary>
		/// Formats an array as "{a, b}"; a null array gives "{}", and null elements are appended as
		/// "null".
		/// </summary>
		private static string toString(object[] tab) {
			jlStringBuffer representation = new jlStringBuffer("{");
			if (tab != null) {
				for (int i = 0; i < tab.Length; i++) {
					if (i > 0)
						representation.append(", ");
					representation.append(new jlStringBuffer().append("").append(tab[i]).ToString());
				}
			}
			representation.append("}");
			return representation.ToString();
		}
	}
}
