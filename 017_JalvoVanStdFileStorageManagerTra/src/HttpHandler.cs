/*
 * Serves file downloads over HTTP for the file storage manager. ProcessRequest sends GET requests
 * to DownloadRequest, which resolves the caller's USID, finds the stored file set for the ticket
 * id in the query string, checks its download policy and streams the file as an attachment. The
 * USID is taken from the session, then a request header, then a scan of all session storages for
 * the ticket; only that last path marks the caller as anonymous. The constructor takes the shared
 * storage manager from GetInstance and casts it to the events interface that is raised around each
 * transmit. Any failure during a download is rethrown wrapped in one ApplicationException.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Configuration;
using JalvoVan.Std.FileStorageManager.Service;

namespace JalvoVan.Std.FileStorageManager.TransportProviders {
	/// <summary>
	/// Generic handler for download. Used from Http Transport Provider.
	/// </summary>
	public class HttpHandler : IHttpHandler, IRequiresSessionState {

		//
		// HttpHandler constants region
		//
		#region Http Handler Constant partial class
		private const string ApplicationNameKey		= "ApplicationName";
		private const string USIDKey				= "USID";
		/// <summary>
		/// Query string key for the ticket id, read by GetTicketId and by the anonymous lookup in
		/// GetUSID.
		/// </summary>
		private const string TicketIdKey			= "id";

		// Download buffer block size (8192 Bytes)	8192 = 8K = 0.008192 MegaBytes
		private const int DownloadBufferBlockSize		= 8192;
		// Upload buffer block size (8192 Bytes)	8192 = 8K = 0.008192 MegaBytes
		private const int UploadBufferBlockSize		= 8192;
	
		// Configuration
		private const string ConfigurationSetUri				= "jalvovan.std.fileStorageManager.config";
		private const string UploadDirectoryKey					= "uploadDirectory";
		private const string DownloadDirectoryKey				= "downloadDirectory";
		/// <summary>
		/// Key into the http transport provider's AdditionalParameters, read by GetVirtualPath; a
		/// value starting with "./" or "/" is placed under the application path.
		/// </summary>
		private const string DownloadVirtualPathKey				= "temporaryDownloadVirtualPath";
	
		// Response
		private const string ContentTypeName					= "application/octet-stream";
		private const string ContentDispositionHeaderName		= "Content-Disposition";
		/// <summary>
		/// The file name is appended directly with no quoting, e.g. "attachment;
		/// filename=report.pdf".
		/// </summary>
		private const string ContentDispositionHeaderValue		= "attachment; filename=";
		private const string ContentLengthHeaderName			= "Content-Length";

		// Event sources
		private const string HttpHandlerEventSource	= "JALVOVAN File Storage Manager Http Handler";
		#endregion

		// All private members region
		#region Http Handler Private Members
		private IFileStorageManager fileStoreManager;
		/// <summary>
		/// Set with an `as` cast from fileStoreManager, so it is null if the manager instance does
		/// not implement the events interface.
		/// </summary>
		private IFileStorageManagerEvents fileStoreManagerEvents;
	
		#region Http Error Handling methods

		private void LogError(string message) {
			// The event source is registered under the Application log on first use, before the
			// entry is written.
			if(!EventLog.SourceExists(HttpHandlerEventSource)) {
				EventLog.CreateEventSource(HttpHandlerEventSource, "Application");
			}
			EventLog.WriteEntry(HttpHandlerEventSource, message, EventLogEntryType.Error);
		}

		#endregion

		#region Not Used Functions

		/// <summary>
		/// Searches session storages in list order and returns the first ticket with a matching id,
		/// or null when none match.
		/// </summary>
		private IStoredFileTicket GetStoredFileTicketByTicketId(string ticketId) {
			IStoredFileTicket ticket = null;
			for(int sessionFileStorageIndex=0; sessionFileStorageIndex<fileStoreManager.SessionFileStorages.Count; sessionFileStorageIndex++) {
				ticket = fileStoreManager.SessionFileStorages[sessionFileStorageIndex].StoredFileTickets[ticketId];
				if(ticket != null) {
					return ticket;
				}
			}
			return null;
		}

		/// <summary>
		/// Same search as GetStoredFileTicketByTicketId, but returns the storage that owns the
		/// matching ticket.
		/// </summary>
		private ISessionFileStorage GetSessionFileStorageByTicketId(string ticketId) {
			IStoredFileTicket ticket = null;
			for(int sessionFileStorageIndex=0; sessionFileStorageIndex<fileStoreManager.SessionFileStorages.Count; sessionFileStorageIndex++) {				
				ticket = fileStoreManager.SessionFileStorages[sessionFileStorageIndex].StoredFileTickets[ticketId];
				if(ticket != null) {
					return fileStoreManager.SessionFileStorages[sessionFileStorageIndex];
				}
			}
			return null;
		}

		/// <summary>
		/// Appends "/" only when it is missing, so "files" becomes "files/" and "files/" stays as
		/// is.
		/// </summary>
		private string BackslashPath(string path) {
			if(path.EndsWith("/")) {
				return path;
			}
			else {
                return path + "/";
			}
		}

		/// <summary>
		/// Plain concatenation with no separator added, e.g. ApplicationPath "/app" and "/dl" give
		/// "/app/dl".
		/// </summary>
		private string ConstructCompletePath(HttpContext context, string partialPath) {
			return context.Request.ApplicationPath + partialPath;
		}

		#endregion

		#region URL Helpers
		private string GetVirtualPath(HttpContext context, string path) {
			string alphaPath					= path;
			// The last three segments are used below, so the path must split into at least three
			// parts on character 0x5C.
			string[] pathParts					= alphaPath.Split(new char[]{(char)0x5C});
			ITransportProviderInformation info	= Service.FileStorageManager.GetInstance().GetTransportProviderInformationByProtocol("http");
			string virtualPath					= info.AdditionalParameters[DownloadVirtualPathKey];

			string virtualFilename				= null;
			// For "./dl", Remove(0,1) drops the leading dot, leaving "/dl" to be prefixed with the
			// application path.
			if(virtualPath.StartsWith("./")) {
				virtualFilename = virtualPath.Remove(0,1);
				virtualPath = ConstructCompletePath(context, virtualFilename);
			}
			else if(virtualPath.StartsWith("/")) {
				virtualPath = ConstructCompletePath(context, virtualFilename);
			}
			// Example: virtual path "/app/dl" and parts ending "a", "b", "f.txt" give
			// "/app/dl/a/b/f.txt".
			return BackslashPath(virtualPath) + BackslashPath(pathParts[pathParts.Length - 3]) + BackslashPath(pathParts[pathParts.Length - 2]) + pathParts[pathParts.Length - 1];
		}
		#endregion
		#region Unique SnS helpers
		private string GetUSID(HttpContext context, out bool cameAnonymously) {
			cameAnonymously = false;
			// Search for USID in the Session[USIDKey] or in the Request Headers
			string usid = null;
			// The session value is checked first and takes precedence over the header.
			object sessionUSID = context.Session[USIDKey];

			if(sessionUSID != null) {
				usid = (string)sessionUSID;
			}

			if(usid == null) {
				usid = context.Request.Headers[USIDKey];
			}
 
			// Last fallback: scans every ticket of every session storage for the query string id.
			// A match returns that storage's USID and sets cameAnonymously, which DownloadRequest
			// checks against an AuthenticatedUsers policy.
			if(usid == null) {
				string ticketId = context.Request.QueryString[TicketIdKey];
				ISessionFileStorage sfs	= null;
				IStoredFileTicket sft	= null;
				for(int i=0; i<fileStoreManager.SessionFileStorages.Count; i++) {
					sfs = fileStoreManager.SessionFileStorages[i];
					for(int j=0; j<sfs.StoredFileTickets.Count; j++) {
						sft = sfs.StoredFileTickets[j];
						if(sft.Id == ticketId) {
							cameAnonymously = true;
							return sfs.Usid;
						}
					}
				}
			}

			// Null when neither the session, the header nor any ticket supplies a USID.
			return usid;
		}

		/// <summary>
		/// Validates the arguments, then hands the set to the USID's session storage to replace its
		/// stored set.
		/// </summary>
		private void SetStoredFileSet(HttpContext context, string usid, StoredFileSet fileSet) {
			// Validate Args
			if(context == null) {
				throw new ArgumentException("Context cannot be null", "context");
			}
			if(usid == null) {
				throw new ArgumentException("USID cannot be null", "usid");
			}
			if(fileSet.IsEmpty) {
				throw new ArgumentException("Stored File Set cannot be empty", "fileSet");
			}

			// Set StoredFileTicketSet to the specified fileSet object
			ISessionFileStorage sessionFileStorage = fileStoreManager.GetSessionFileStorage(usid);
			sessionFileStorage.UpdateStoredFileSet(fileSet);
		}
		#endregion

		#region Request Helpers
		private string GetTicketId(HttpContext context) {
			return context.Request.QueryString[TicketIdKey];
		}

		private StoredFileSet GetStoredFileSet(HttpContext context, string usid) {
			string ticketId = GetTicketId(context);
			
			// A missing id becomes an ApplicationException, which DownloadRequest then wraps.
			if(ticketId == null) {
				throw new ApplicationException("Cannot find Ticket Id in upload request.");
			}

			ISessionFileStorage sessionFileStorage = fileStoreManager.GetSessionFileStorage( usid );
			// The ticket is looked up only within the session storage for this USID.
			return sessionFileStorage.GetStoredFileTicketSetByTicketId(ticketId);
		}
		#endregion

		#endregion IHttpHandler Private Members

		// IHttpHandler requests region
		#region Upload / Download Http Handler implementation

		

		private void DownloadRequest(HttpContext context) {
			try {
				bool cameAnonymously	= false;
				string usid	= GetUSID(context, out cameAnonymously);
				if(usid == null) {
					throw new ApplicationException("Failed to retrieve USID. Please check download policy.");
				}
				StoredFileSet fileSet = GetStoredFileSet(context, usid);

				// Validate download policy
				if(fileSet.DownloadPolicy != null) {
					if(fileSet.DownloadPolicy.URLAccess == URLAccessOptions.AuthenticatedUsers) {
						if(cameAnonymously == true) {
							throw new ApplicationException("According to the download policy, only authenticated users can download this file.");
						}
					}
					// Expiry is enforced only when ExpirationInMinutes is positive; with zero or
					// less, ExpirationDateTime is ignored.
					if(fileSet.DownloadPolicy.ExpirationInMinutes > 0) {
						if(fileSet.DownloadPolicy.ExpirationDateTime < DateTime.Now) {
							throw new ApplicationException("The URL has expired and is no longer valid.");
						}
					}

					// Both branches send the file the same way: content type, disposition header,
					// before event, TransmitFile, after event.
					if((fileSet.DownloadPolicy.SourceFileLifeTime == SourceFileLifeTimeOptions.Temporary) || (fileSet.DownloadPolicy.CleanUp == CleanUpOptions.After)) {
						string virtualFilename = fileSet.Ticket.Filename;
						
						FileInfo fi		= new FileInfo(virtualFilename);
						context.Response.ContentType = ContentTypeName;
						// FileInfo supplies only the name part, so the client sees the file name
						// without its directory.
						context.Response.AddHeader(ContentDispositionHeaderName, ContentDispositionHeaderValue + fi.Name);

						fileStoreManagerEvents.InvokeBeforeUserRetrieveFileEvent(usid, fileSet.Ticket.Id);
                        // TransmitFile writes the file to the response without buffering it in
                        // server memory.
                        context.Response.TransmitFile(virtualFilename);
						fileStoreManagerEvents.InvokeAfterUserRetrieveFileEvent(usid, fileSet.Ticket.Id);
					}
					else {
						string filename	= fileSet.Ticket.Filename;
						FileInfo fi		= new FileInfo(filename);
						context.Response.ContentType = ContentTypeName;
						context.Response.AddHeader(ContentDispositionHeaderName, ContentDispositionHeaderValue + fi.Name);

						fileStoreManagerEvents.InvokeBeforeUserRetrieveFileEvent(usid, fileSet.Ticket.Id);
                        context.Response.TransmitFile(filename);
						fileStoreManagerEvents.InvokeAfterUserRetrieveFileEvent(usid, fileSet.Ticket.Id);
					}
				}
				else {
					throw new ApplicationException("File download policy is invalid.");
				}
			}
			catch(Exception ex) {
				// Policy rejections and unexpected errors alike reach ASP.NET as this
				// ApplicationException, with the cause kept as InnerException.
				throw new ApplicationException("Download operation aborted.", ex);
			}
		}

		#endregion

		#region IHttpHandler Implementation

		/// <summary>
		/// Http Handler Constructor
		/// </summary>
		public HttpHandler() {
			// GetInstance returns a shared manager; because IsReusable is true, one handler
			// instance may serve many requests, and its fields hold only this shared reference and
			// its cast.
			fileStoreManager = Service.FileStorageManager.GetInstance();
			fileStoreManagerEvents = fileStoreManager as IFileStorageManagerEvents;

			string appName = ConfigurationManager.AppSettings[ApplicationNameKey];
			if(appName == null) {
				appName = "EmbeddedScripts";
			}
		}

		/// <summary>
		/// IHttpHandler.ProcessRequest(..) implementation.
		/// </summary>
		/// <param name="context">The context being used to process the request.
		/// HTTP GET requests are handled as downloads; the ticket id is context.Request.QueryString[TicketIdKey].
		/// Other entities, for example USID can reside in the context.Request.
		/// </param>
		public void ProcessRequest(HttpContext context) {
			// The method is upper-cased before comparison; any other method returns without this
			// handler writing a response.
			string requestAction	= context.Request.HttpMethod.ToUpper();
			if(requestAction == "GET") {
				DownloadRequest(context);
			}
		}
	
		/// <summary>
		/// Returns always true.
		/// </summary>
		public bool IsReusable {
			get {
				return true;
			}
		}

		#endregion
	}
}
