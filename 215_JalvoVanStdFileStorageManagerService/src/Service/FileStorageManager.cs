/*
 * Keeps file tickets in a PostgreSQL table, FSMTICKET, and hands out per-session views of them.
 * GetInstance makes the one manager of the process, and its constructor creates the table if it is
 * missing. Each query opens its own connection through Open, using the connectionString setting,
 * builds its parameters with Command and disposes both. The manager holds no ticket state:
 * SessionFileStorage objects read and write the rows on each call. The four events are raised
 * through the Invoke methods.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Common;
using Npgsql;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.FileStorageManager.Service
{
	/// <summary>
	/// The File Storage Manager of this machine (one a process): the tickets of the stored files are
	/// rows of the FSMTICKET table (database from "connectionString" in the
	/// jalvovan.std.fileStorageManager.config set), the files themselves lie in its upload folder.
	/// </summary>
	public class FileStorageManager : IFileStorageManager, IFileStorageManagerEvents
	{
		internal const string ConfigurationSetUri = "jalvovan.std.fileStorageManager.config";
		private static FileStorageManager instance;
		private static readonly object lockObject = new object();

		public event FileStorageEventHandler BeforeUserStoreFile;
		public event FileStorageEventHandler AfterUserStoreFile;
		public event FileStorageEventHandler BeforeUserRetrieveFile;
		public event FileStorageEventHandler AfterUserRetrieveFile;

		/// <summary>
		/// Runs when GetInstance first creates the manager. A missing or unreachable database makes
		/// that first call throw and leaves instance null, so the next call tries again.
		/// </summary>
		private FileStorageManager()
		{
			Execute("CREATE TABLE IF NOT EXISTS FSMTICKET (ID VARCHAR(64) PRIMARY KEY, USID VARCHAR(255) NOT NULL, FILENAME VARCHAR(1024), UPLOADABLE BOOLEAN NOT NULL, URLACCESS INTEGER NOT NULL, LIFETIME INTEGER NOT NULL, CLEANUP INTEGER NOT NULL, EXPIRATIONMINUTES INTEGER NOT NULL, CREATED TIMESTAMP NOT NULL)");
		}

		public static IFileStorageManager GetInstance()
		{
			// The lock keeps two threads from both seeing null and building two managers, each
			// running the CREATE TABLE.
			lock (lockObject)
			{
				if (instance == null)
					instance = new FileStorageManager();
				return instance;
			}
		}

		/// <summary>
		/// A new configuration client is made on each call. A key that is missing or holds a
		/// non-string value gives null through the as cast.
		/// </summary>
		internal static string Setting(string key)
		{
			IConfiguration configuration = Configuration.Create();
			return configuration[ConfigurationSetUri, key] as string;
		}

		/// <summary>
		/// The connection comes back open and belongs to the caller, who must dispose it, as
		/// Execute and the readers here do with using.
		/// </summary>
		internal static DbConnection Open()
		{
			NpgsqlConnection connection = new NpgsqlConnection(Setting("connectionString"));
			connection.Open();
			return connection;
		}

		/// <summary>Runs one statement; args are parameter name/value pairs.</summary>
		internal static int Execute(string sql, params object[] args)
		{
			using (DbConnection connection = Open())
			using (DbCommand command = Command(connection, sql, args))
				return command.ExecuteNonQuery();
		}

		internal static DbCommand Command(DbConnection connection, string sql, object[] args)
		{
			DbCommand command = connection.CreateCommand();
			command.CommandText = sql;
			for (int i = 0; i < args.Length; i += 2)
			{
				DbParameter parameter = command.CreateParameter();
				parameter.ParameterName = (string)args[i];
				parameter.Value = args[i + 1] ?? DBNull.Value;
				command.Parameters.Add(parameter);
			}
			return command;
		}

		/// <summary>
		/// Gives one storage for each distinct USID that has at least one ticket row, sorted by
		/// USID; a session with no tickets is not listed. Each storage keeps only the USID and
		/// reads its tickets later.
		/// </summary>
		public SessionFileStorageCollection SessionFileStorages
		{
			get
			{
				ArrayList storages = new ArrayList();
				using (DbConnection connection = Open())
				using (DbCommand command = Command(connection, "SELECT DISTINCT USID FROM FSMTICKET ORDER BY USID", new object[0]))
				using (DbDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
						storages.Add(new SessionFileStorage(reader.GetString(0)));
				}
				return new SessionFileStorageCollection(storages);
			}
		}

		/// <summary>
		/// The database is not checked here: any non-null USID gives a storage, which simply finds
		/// no rows when the session has none.
		/// </summary>
		public ISessionFileStorage GetSessionFileStorage(string usid)
		{
			if (usid == null)
				throw new ArgumentNullException("usid");
			return new SessionFileStorage(usid);
		}

		/// <summary>
		/// The protocol is only echoed back. The same three settings are read for any protocol, and
		/// each is null when unset.
		/// </summary>
		public ITransportProviderInformation GetTransportProviderInformationByProtocol(string protocol)
		{
			NameValueCollection parameters = new NameValueCollection();
			foreach (string key in new string[] { "uploadDirectory", "downloadDirectory", "temporaryDownloadVirtualPath" })
				parameters[key] = Setting(key);
			return new TransportProviderInformation(protocol, parameters);
		}

		/// <summary>
		/// Handlers run synchronously on the caller's thread. With no handler attached, nothing
		/// happens.
		/// </summary>
		public void InvokeBeforeUserStoreFileEvent(string usid, string ticketId) { if (BeforeUserStoreFile != null) BeforeUserStoreFile(usid, ticketId); }
		public void InvokeAfterUserStoreFileEvent(string usid, string ticketId) { if (AfterUserStoreFile != null) AfterUserStoreFile(usid, ticketId); }
		public void InvokeBeforeUserRetrieveFileEvent(string usid, string ticketId) { if (BeforeUserRetrieveFile != null) BeforeUserRetrieveFile(usid, ticketId); }
		public void InvokeAfterUserRetrieveFileEvent(string usid, string ticketId) { if (AfterUserRetrieveFile != null) AfterUserRetrieveFile(usid, ticketId); }
	}

	internal class TransportProviderInformation : ITransportProviderInformation
	{
		private string protocol;
		private NameValueCollection parameters;
		public TransportProviderInformation(string protocol, NameValueCollection parameters) { this.protocol = protocol; this.parameters = parameters; }
		public string Protocol { get { return protocol; } }
		public NameValueCollection AdditionalParameters { get { return parameters; } }
	}
}
