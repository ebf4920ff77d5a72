/*
 * Declares the contracts of the file storage service: the manager that lists and opens session
 * storages, its four store and retrieve events with their raising methods, a session's ticket
 * operations, and the read-only ticket with a separate interface for changing its file name.
 */
using System;
using System.Collections.Specialized;

namespace JalvoVan.Std.FileStorageManager.Service
{
	public delegate void FileStorageEventHandler(string usid, string ticketId);

	public interface IFileStorageManager
	{
		SessionFileStorageCollection SessionFileStorages { get; }
		ISessionFileStorage GetSessionFileStorage(string usid);
		ITransportProviderInformation GetTransportProviderInformationByProtocol(string protocol);
	}

	public interface IFileStorageManagerEvents
	{
		event FileStorageEventHandler BeforeUserStoreFile;
		event FileStorageEventHandler AfterUserStoreFile;
		event FileStorageEventHandler BeforeUserRetrieveFile;
		event FileStorageEventHandler AfterUserRetrieveFile;
		void InvokeBeforeUserStoreFileEvent(string usid, string ticketId);
		void InvokeAfterUserStoreFileEvent(string usid, string ticketId);
		void InvokeBeforeUserRetrieveFileEvent(string usid, string ticketId);
		void InvokeAfterUserRetrieveFileEvent(string usid, string ticketId);
	}

	public interface ISessionFileStorage
	{
		string Usid { get; }
		StoredFileTicketCollection StoredFileTickets { get; }
		StoredFileSet GetStoredFileTicketSetByTicketId(string ticketId);
		/// <summary>
		/// Only the ticket's file name is written back to its row; the set's policies are not
		/// stored again.
		/// </summary>
		void UpdateStoredFileSet(StoredFileSet fileSet);
		/// <summary>Issues a new ticket of this session for the file, under the given policies.</summary>
		StoredFileSet CreateStoredFileSet(string filename, UploadPolicy uploadPolicy, DownloadPolicy downloadPolicy);
	}

	public interface IStoredFileTicket
	{
		string Id { get; }
		string Filename { get; }
	}

	public interface IStoredFileTicketPrivate
	{
		/// <summary>
		/// Changes only the ticket in memory. Nothing reaches the table until UpdateStoredFileSet
		/// is called with the set that holds this ticket.
		/// </summary>
		void SetFilename(string filename);
	}

	public interface ITransportProviderInformation
	{
		string Protocol { get; }
		NameValueCollection AdditionalParameters { get; }
	}
}
