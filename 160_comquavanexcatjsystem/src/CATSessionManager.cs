using System;
using System.Text;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypersistency;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// Creates, keeps and ends the sessions. Each session is a row of the CATSESSION table on the
	/// connection named by CATSessionConnection (default "JSystem", declared from the environment
	/// value CATSessionRepository when not yet declared): its string properties are stored there, so a
	/// session unknown to this process is restored from its row. A session not used for
	/// CATSessionTimeout seconds (default 1800) is closed and its row deleted by cleanup().
	/// </summary>
	public class CATSessionManager
	{
		/// <summary>The session table: its id, its string properties (UTF-8 name=value lines) and its last access (ms, 20 digits).</summary>
		public static readonly CATTable TABLE = new CATTable("CATSESSION", new CATColumn[] { new CATColumnString("SESSIONID", 41), new CATColumnBlob("SESSION"), new CATColumnString("STAMP", 41) });

		private CATEnvironment _env;
		private CATConnection _connection;
		private long _timeout;
		private java.util.Hashtable _sessions = new java.util.Hashtable();

		public CATSessionManager(CATEnvironment iEnv)
		{
			_env = iEnv;
			_timeout = 1000L * long.Parse(iEnv.getValue("CATSessionTimeout", "1800"));
			string name = iEnv.getValue("CATSessionConnection", "JSystem");
			_connection = CATPersistencyManager.getConnection(name);
			string url = iEnv.getValue("CATSessionRepository", null);
			if (_connection == null && url != null)
				_connection = CATPersistencyManager.createInstance(name, new string[] { url });
		}

		private static long now()
		{
			return DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
		}

		private static string stamp(long iTime)
		{
			return iTime.ToString("D20");
		}

		public virtual CATSession createSession()
		{
			CATSession s = new CATSession(Guid.NewGuid().ToString("N"), _env);
			_sessions.put(s.getID(), s);
			store(s);
			return s;
		}

		/// <summary>The live session iID, restored from its row if needed; null if unknown or timed out.</summary>
		public virtual CATSession getSession(string iID)
		{
			if (iID == null)
				return null;
			CATSession s = (CATSession)_sessions.get(iID);
			if (s == null && _connection != null)
			{
				CATResultSet rs = _connection.select(TABLE, new string[] { "SESSIONID" }, new object[] { iID }, new string[] { "SESSION", "STAMP" });
				if (rs.next())
				{
					s = new CATSession(iID, _env);
					sbyte[] data = rs.getBytes(1);
					decode(s, data == null ? "" : Encoding.UTF8.GetString((byte[])(Array)data));
					s._lastAccess = long.Parse(rs.getString(2));
					_sessions.put(iID, s);
				}
				rs.close();
			}
			if (s == null || !s.isActive())
				return null;
			if (now() - s._lastAccess > _timeout)
			{
				end(s);
				return null;
			}
			s._lastAccess = now();
			return s;
		}

		/// <summary>Writes the session's row: its string properties and its last access.</summary>
		public virtual void store(CATSession iSession)
		{
			if (_connection == null)
				return;
			CATRow row = new CATRow(TABLE);
			row.set("SESSION", (sbyte[])(Array)Encoding.UTF8.GetBytes(encode(iSession)));
			row.set("STAMP", stamp(iSession._lastAccess));
			if (_connection.update(TABLE, row, new string[] { "SESSIONID" }, new object[] { iSession.getID() }) == 0)
			{
				row.set("SESSIONID", iSession.getID());
				_connection.insert(TABLE, row);
			}
		}

		/// <summary>Closes the session and deletes its row.</summary>
		public virtual void end(CATSession iSession)
		{
			_sessions.remove(iSession.getID());
			iSession.close();
			if (_connection != null)
				_connection.delete(TABLE, new string[] { "SESSIONID" }, null, new object[] { iSession.getID() });
		}

		/// <summary>Ends every session idle longer than the timeout; gives how many it removed.</summary>
		public virtual int cleanup()
		{
			long limit = now() - _timeout;
			java.util.Vector live = new java.util.Vector();
			for (java.util.Enumeration e = _sessions.elements(); e.hasMoreElements(); )
				live.addElement(e.nextElement());
			int count = 0;
			for (int i = 0; i < live.size(); i++)
			{
				CATSession s = (CATSession)live.elementAt(i);
				if (s._lastAccess < limit)
				{
					_sessions.remove(s.getID());
					s.close();
					count++;
				}
			}
			if (_connection != null)
				count = _connection.delete(TABLE, new string[] { "STAMP" }, new string[] { "<" }, new object[] { stamp(limit) });
			return count;
		}

		private static string encode(CATSession iSession)
		{
			StringBuilder sb = new StringBuilder();
			for (java.util.Enumeration e = iSession.getProperties().keys(); e.hasMoreElements(); )
			{
				string key = (string)e.nextElement();
				string value = iSession.getProperty(key) as string;
				if (value != null)
					sb.Append(Uri.EscapeDataString(key)).Append('=').Append(Uri.EscapeDataString(value)).Append('\n');
			}
			return sb.ToString();
		}

		private static void decode(CATSession iSession, string iData)
		{
			foreach (string line in iData.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = line.IndexOf('=');
				iSession.setProperty(Uri.UnescapeDataString(line.Substring(0, eq)), Uri.UnescapeDataString(line.Substring(eq + 1)));
			}
		}
	}
}
