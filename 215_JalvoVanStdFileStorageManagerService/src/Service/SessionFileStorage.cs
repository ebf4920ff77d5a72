/*
 * Reads and writes the FSMTICKET rows of one session. Every query starts from the Columns select,
 * limited to the session's USID, and goes through Read. Read turns each row into a StoredFileSet
 * made of a ticket, an upload policy and a download policy. Creating a ticket inserts a row and
 * then reads it back through the same path, so the returned set matches what later reads give.
 */
using System;
using System.Collections;
using System.Data.Common;

namespace JalvoVan.Std.FileStorageManager.Service
{
	/// <summary>The stored file tickets of one user session (USID), read from FSMTICKET.</summary>
	internal class SessionFileStorage : ISessionFileStorage
	{
		/// <summary>
		/// Read takes the columns by position 0 to 7, so their order here must match the ordinals
		/// used there. Callers append ORDER BY or AND clauses after the USID filter.
		/// </summary>
		private const string Columns = "SELECT ID, FILENAME, UPLOADABLE, URLACCESS, LIFETIME, CLEANUP, EXPIRATIONMINUTES, CREATED FROM FSMTICKET WHERE USID = @usid";
		private string usid;

		public SessionFileStorage(string usid) { this.usid = usid; }

		public string Usid { get { return usid; } }

		public StoredFileTicketCollection StoredFileTickets
		{
			get
			{
				ArrayList tickets = new ArrayList();
				foreach (StoredFileSet set in Read(Columns + " ORDER BY CREATED", "@usid", usid))
					tickets.Add(set.Ticket);
				return new StoredFileTicketCollection(tickets);
			}
		}

		/// <summary>The ticket's file set; an empty set when this session holds no such ticket.</summary>
		public StoredFileSet GetStoredFileTicketSetByTicketId(string ticketId)
		{
			// Because of the USID filter, the id of another session's ticket also gives the empty
			// set.
			ArrayList sets = Read(Columns + " AND ID = @id", "@usid", usid, "@id", ticketId);
			return sets.Count == 0 ? new StoredFileSet() : (StoredFileSet)sets[0];
		}

		/// <summary>
		/// fileSet must hold a ticket, i.e. it must not be empty. A ticket with no row in this
		/// session updates nothing and raises no error.
		/// </summary>
		public void UpdateStoredFileSet(StoredFileSet fileSet)
		{
			FileStorageManager.Execute("UPDATE FSMTICKET SET FILENAME = @filename WHERE ID = @id AND USID = @usid",
				"@filename", fileSet.Ticket.Filename, "@id", fileSet.Ticket.Id, "@usid", usid);
		}

		public StoredFileSet CreateStoredFileSet(string filename, UploadPolicy uploadPolicy, DownloadPolicy downloadPolicy)
		{
			// A null download policy stores the defaults: authenticated users, a permanent file,
			// no cleanup and no expiry.
			if (downloadPolicy == null)
				downloadPolicy = new DownloadPolicy();
			// The "N" format gives 32 hex digits with no hyphens, which fits the ID column.
			string id = Guid.NewGuid().ToString("N");
			// Only the presence of an upload policy is stored, as UPLOADABLE. The given
			// ExpirationDateTime is not stored; it is recomputed from CREATED on read.
			FileStorageManager.Execute("INSERT INTO FSMTICKET (ID, USID, FILENAME, UPLOADABLE, URLACCESS, LIFETIME, CLEANUP, EXPIRATIONMINUTES, CREATED) VALUES (@id, @usid, @filename, @uploadable, @access, @lifetime, @cleanup, @minutes, @created)",
				"@id", id, "@usid", usid, "@filename", filename, "@uploadable", uploadPolicy != null,
				"@access", (int)downloadPolicy.URLAccess, "@lifetime", (int)downloadPolicy.SourceFileLifeTime,
				"@cleanup", (int)downloadPolicy.CleanUp, "@minutes", downloadPolicy.ExpirationInMinutes, "@created", DateTime.Now);
			return GetStoredFileTicketSetByTicketId(id);
		}

		private ArrayList Read(string sql, params object[] args)
		{
			ArrayList sets = new ArrayList();
			using (DbConnection connection = FileStorageManager.Open())
			using (DbCommand command = FileStorageManager.Command(connection, sql, args))
			using (DbDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					DownloadPolicy policy = new DownloadPolicy();
					policy.URLAccess = (URLAccessOptions)reader.GetInt32(3);
					policy.SourceFileLifeTime = (SourceFileLifeTimeOptions)reader.GetInt32(4);
					policy.CleanUp = (CleanUpOptions)reader.GetInt32(5);
					policy.ExpirationInMinutes = reader.GetInt32(6);
					// Expiry comes from the stored creation time: a ticket created at 10:00 with
					// 30 minutes expires at 10:30. With 0 minutes, the DateTime.MaxValue default
					// stays and the ticket does not expire.
					if (policy.ExpirationInMinutes > 0)
						policy.ExpirationDateTime = reader.GetDateTime(7).AddMinutes(policy.ExpirationInMinutes);
					StoredFileTicket ticket = new StoredFileTicket(reader.GetString(0), reader.IsDBNull(1) ? null : reader.GetString(1));
					// UploadPolicy holds no data, so a true UPLOADABLE yields a new empty
					// UploadPolicy and false yields null.
					sets.Add(new StoredFileSet(ticket, reader.GetBoolean(2) ? new UploadPolicy() : null, policy));
				}
			}
			return sets;
		}
	}

	internal class StoredFileTicket : IStoredFileTicket, IStoredFileTicketPrivate
	{
		private string id, filename;
		public StoredFileTicket(string id, string filename) { this.id = id; this.filename = filename; }
		public string Id { get { return id; } }
		public string Filename { get { return filename; } }
		public void SetFilename(string filename) { this.filename = filename; }
	}

	/// <summary>A ticket with its upload and download policies; empty when no ticket was found.</summary>
	public class StoredFileSet
	{
		private IStoredFileTicket ticket;
		private UploadPolicy uploadPolicy;
		private DownloadPolicy downloadPolicy;

		public StoredFileSet() { }

		public StoredFileSet(IStoredFileTicket ticket, UploadPolicy uploadPolicy, DownloadPolicy downloadPolicy)
		{
			this.ticket = ticket;
			this.uploadPolicy = uploadPolicy;
			this.downloadPolicy = downloadPolicy;
		}

		public IStoredFileTicket Ticket { get { return ticket; } }
		public UploadPolicy UploadPolicy { get { return uploadPolicy; } }
		public DownloadPolicy DownloadPolicy { get { return downloadPolicy; } }
		/// <summary>
		/// Only the parameterless constructor leaves the ticket null, as
		/// GetStoredFileTicketSetByTicketId uses when no row matches.
		/// </summary>
		public bool IsEmpty { get { return ticket == null; } }
	}

	public class SessionFileStorageCollection
	{
		private ArrayList items;
		internal SessionFileStorageCollection(ArrayList items) { this.items = items; }
		public int Count { get { return items.Count; } }
		public ISessionFileStorage this[int index] { get { return (ISessionFileStorage)items[index]; } }
	}

	public class StoredFileTicketCollection
	{
		private ArrayList items;
		internal StoredFileTicketCollection(ArrayList items) { this.items = items; }
		public int Count { get { return items.Count; } }
		public IStoredFileTicket this[int index] { get { return (IStoredFileTicket)items[index]; } }
		/// <summary>The ticket of that id, or null.</summary>
		public IStoredFileTicket this[string ticketId]
		{
			get
			{
				// A linear search with ordinal string comparison; the first ticket whose Id
				// matches is returned.
				foreach (IStoredFileTicket ticket in items)
					if (ticket.Id == ticketId)
						return ticket;
				return null;
			}
		}
	}
}
