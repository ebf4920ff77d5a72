/*
 * Builds CATSession objects for web service calls, with a fixed language and the current
 * environment's name, and hands out "JSystem" database connections. getInstance creates one shared
 * instance on first use. Its private constructor defines the CATSESSION table layout and creates
 * the in-memory Hashtable of sessions. SessionTxListener ties an entry in that Hashtable to a
 * transaction. When the transaction completes, the listener may pass the session to
 * storeCATSessionInBase, and it always removes the entry. CATSessionCleaner registers itself with
 * the alarm manager as soon as it is constructed.
 */
namespace com.quavanex.catjwsinfra
{
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATServerManager = com.quavanex.catjsystem.CATServerManager;
	using CATTrace = com.quavanex.catjsystem.CATTrace;
	using CATAlarmManager = com.quavanex.catjsystem.CATAlarmManager;
	using CATIAlarmListener = com.quavanex.catjsystem.CATIAlarmListener;
	using CATErrors = com.quavanex.catjsystem.CATErrors;
	using CATSysErrors = com.quavanex.catjsystem.CATSysErrors;
	using CATEnvironment = com.quavanex.catjsystem.catjsyenv.CATEnvironment;
	using CATPO = com.quavanex.catjsystem.catjsypo.CATPO;
	using CATIUser = com.quavanex.catjsystem.catjsypo.CATIUser;
	using CATConnection = com.quavanex.catjsystem.catjsypersistency.CATConnection;
	using CATPersistencyManager = com.quavanex.catjsystem.catjsypersistency.CATPersistencyManager;
	using CATColumn = com.quavanex.catjsystem.catjsypersistency.CATColumn;
	using CATColumnBlob = com.quavanex.catjsystem.catjsypersistency.CATColumnBlob;
	using CATColumnString = com.quavanex.catjsystem.catjsypersistency.CATColumnString;
	using CATGenericException = com.quavanex.catjsystem.catjsypersistency.CATGenericException;
	using CATPersistencyException = com.quavanex.catjsystem.catjsypersistency.CATPersistencyException;
	using CATRow = com.quavanex.catjsystem.catjsypersistency.CATRow;
	using CATTable = com.quavanex.catjsystem.catjsypersistency.CATTable;
	using CATTransactionException = com.quavanex.catjsystem.catjsytransaction.CATTransactionException;
	using CATTransactionId = com.quavanex.catjsystem.catjsytransaction.CATTransactionId;
	using CATTransactionListener = com.quavanex.catjsystem.catjsytransaction.CATTransactionListener;
	using CATTransactionManager = com.quavanex.catjsystem.catjsytransaction.CATTransactionManager;
	using StringTokenizer = java.util.StringTokenizer;
	using Hashtable = java.util.Hashtable;
/// <summary> The CATSessionTable stores and retrieves the JSession from the CATJsyPO schema</summary>
public partial class CATServiceSessionTable
	{
        /// <summary>
        /// Generate new session in context of logged user if any
        /// </summary>
		public virtual CATSession generateNewSession(CATIUser iUser, CATPO iPo)
		{
			// The language is always "en", whatever the user is.
			System.String language = "en"; // Let it be en
		    string environment = CATServiceUtilities.getInstance().getCurrentEnvironment().getName();

		    return new CATSession(iUser, language, environment, iPo);
		}
		
		/// <summary>
		/// Looks the user up by ID through the CATJsyPO server of the current environment. That
		/// same server object is then attached to the new session.
		/// </summary>
		public virtual CATSession generateNewSession(System.String iUser)
		{
			CATEnvironment envId = CATServiceUtilities.getInstance().getCurrentEnvironment();
			System.String environment = envId.getName();
			System.String language = "en"; // Let it be en
            
            // The cast assumes the server registered under "CATJsyPO" is a CATPO. The user
            // returned by getUserFromID is passed to CATSession without any check.
            CATPO po = (CATPO) CATServerManager.getServer(envId, "CATJsyPO");
            CATIUser user = po.getUserFromID(iUser);
            return new CATSession(user, language, environment, po);
		}
		
		/// <summary> Returns a session connection to database.</summary>
		public virtual CATConnection getConnection()
		{
			// check() is called only on a non-null connection. A null from the persistency manager
			// is returned to the caller as is.
			CATConnection iConnection = CATPersistencyManager.getConnection("JSystem");
			if (iConnection != null)
				iConnection.check();
			return iConnection;
		}
        public static CATServiceSessionTable getInstance()
		{
			// The first call creates the instance, which also runs checkTable. Every later call
			// returns that same object.
			if (CATServiceSessionTable._instance == null)
				CATServiceSessionTable._instance = new CATServiceSessionTable();
			return CATServiceSessionTable._instance;
		}
		
		public virtual void  releaseConnection(CATConnection iConnection)
		{
		}

        public class SessionTxListener : CATTransactionListener
        {
            private SessionToken _token;
            private CATTransactionId _txId;
            private CATServiceSessionTable _owner;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="iToken"> session token for which the listener is handling transaction events</param>
            public SessionTxListener(CATServiceSessionTable owner, SessionToken iToken, CATTransactionId iTxId)
            {
                _owner = owner;
                _token = iToken;
                _txId = iTxId;
            }

            /// <summary>
            /// Called before a transaction is completed.
            /// Does nothing.
            /// </summary>
            public virtual void beforeCompletion()
            {
            }

            /// <summary>
            /// Called after a transaction complete.
            /// </summary>
            public virtual void afterCompletion(int iTxStatus)
            {
                // Builds the key under which the session sits in the Hashtable: "<transaction
                // id>_<session id>", or just the session id when there is no transaction. For
                // example, transaction 42 and session "abc" give "42_abc".
                System.Text.StringBuilder key = new System.Text.StringBuilder();
                if (_txId != null)
                    key.Append(_txId.getId()).Append("_");
                key.Append(_token.getSessionId());

                // If nothing is stored under the key, session is null. It is still passed to
                // storeCATSessionInBase when the status is 2.
                CATSession session = (CATSession)_owner._storedSessionTable.get(key.ToString());

                // Store the CATSession when the transaction was committed
                if (iTxStatus == 2)
                    _owner.storeCATSessionInBase(_token, session);
                // Removal happens for every status, not only 2, so the in-memory entry never
                // outlives the transaction it was tied to.
                _owner._storedSessionTable.remove(key.ToString());
            }
        }

        public partial class CATSessionCleaner : CATIAlarmListener
        {
            /// <summary>
            /// Stored from the constructor argument; the check interval below does not depend on
            /// it.
            /// </summary>
            private long _timeout;
            private long _checkInterval;
            private CATServiceSessionTable _owner;

            public CATSessionCleaner(CATServiceSessionTable owner, long iTimeout)
            {
                _owner = owner;
                _timeout = iTimeout;
                // The interval is fixed at 120000, in the same unit as the alarm manager's delay,
                // whatever timeout is passed in.
                _checkInterval = 120000;
                // The alarm is created inside the constructor, so constructing a cleaner schedules
                // its first callback right away.
                CATAlarmManager.getInstance().create(_checkInterval,
                    this);
            }
        }

        /// <summary>
        /// checkTable runs before the Hashtable exists. It only builds the table definition and
        /// does not touch _storedSessionTable.
        /// </summary>
        private CATServiceSessionTable()
		{
			// Define the CATSESSION table
			checkTable();
			
			// Create the session table
			_storedSessionTable = new Hashtable();
		}
		
		private static CATServiceSessionTable _instance;
		// A CATSession is a CATWS class. The table store all CATSession that are not stored in a persistent
		private Hashtable _storedSessionTable = null;
		private CATTrace _trace = null;
		/// <summary>
		/// Set by checkTable. It stays null if building the table definition throws.
		/// </summary>
		private CATTable _sessionTable = null;
		
		/// <summary> Defines the CATSESSION table</summary>
		private void  checkTable()
		{
			// Both catch blocks are empty, so any failure leaves _sessionTable null and
			// construction goes on.
			try
			{
				// SESSIONID and STAMP are string columns of length 41. SESSION holds the
				// serialized data as a blob.
				_sessionTable = new CATTable("CATSESSION", new CATColumn[]{new CATColumnString("SESSIONID", 41), new CATColumnBlob("SESSION"), new CATColumnString("STAMP", 41)});
			}
			catch (CATPersistencyException lException)
			{
			}
			catch (System.Exception lException)
			{
			}
		}
	}
}
