/*
 * Streams one multipart/form-data request body through a fixed-size byte buffer. Each part with
 * both a field name and a filename is saved to its own file under a per-session, per-id directory,
 * and all other bytes go to an in-memory stream. UploadFile resolves the session id and stored
 * file set. ParseAndLoad then alternates CopyUntilBoundary, which refills the buffer and scans for
 * the next delimiter, with GetLine calls that read part headers. The positions readPosition,
 * parsePosition and writePosition are shared by every helper. doneReading and the byte counters
 * are only ever set or increased, so one instance serves one request.
 */
using System;
using System.Web;
using System.Configuration;
using System.Text;
using System.IO;
using System.Web.Security;

using JalvoVan.Std.FileStorageManager;
using JalvoVan.Std.FileStorageManager.Service;
using JalvoVan.Std.SessionManagement.Service.Client;

using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.SessionManagement.Service.Client.HttpModules
{
	/// <summary>
	/// This handler manages the actual upload request. It parses the request and stores the file in the file system.
	/// </summary>
	public class UploadHandler
	{
		/// <summary>
		/// Configured in kilobytes. MaxUploadRequestLength multiplies it by 1024, so the default
		/// 4096 allows 4,194,304 bytes.
		/// </summary>
		private const string MaxUploadRequestLengthKey = "UploadHttpModule.MaxUploadRequestLength";
		private const string DefaultRequestLength = "4096";

		private const string ContentDispositionHeaderName = "Content-Disposition";

		/// <summary>
		/// Lookahead kept past a delimiter so that the part's header lines are already buffered
		/// when GetLine reads them. CopyUntilBoundary also keeps this margin before scanning.
		/// </summary>
		private const int MaxHeadersSize = 512;

		/// <summary>
		/// Size in bytes of the working buffer, and of the chunk buffer FillBuffer reads into.
		/// </summary>
		private const string DefaultBufferSize = "4096";

		private const string BufferSizeKey = "UploadHttpModule.UploadBufferSize";


		/// <summary>
		/// Request header that can carry the session id directly. Without it, GetUSID searches the
		/// stored files for the `id` query value.
		/// </summary>
		private const string USIDKey = "USID";


		private const string TicketIdKey = "id";

		/// <summary>
		/// Current position of the read
		/// </summary>
		private int readPosition;

		/// <summary>
		/// Current position of the write
		/// </summary>
		private int writePosition;

		/// <summary>
		/// Current position of the scanned boundry
		/// </summary>
		private int parsePosition;

		/// <summary>
		/// Set once the body yields no more bytes. FillBuffer then returns 0 at once, and
		/// CopyUntilBoundary returns false if no delimiter was found.
		/// </summary>
		private bool doneReading;

		/// <summary>
		/// Counts every body byte copied into the buffer, whether preloaded or read from the
		/// worker. It is checked against the size limit while writing and against Content-Length at
		/// the end.
		/// </summary>
		private long grandTotalBytesRead;
		/// <summary>
		/// Offset into the preloaded entity body that ReadOrigEntityBody has already handed out.
		/// </summary>
		private int preloadedBodyPosition;
		private long contentLength;

		/// <summary>
		/// -1 means the value has not yet been loaded. The property reads and caches it on first
		/// use.
		/// </summary>
		private long maxUploadRequestLength = -1;

		private string savePath;

		private int bufferSize = -1;

		public UploadHandler(string savePath)
		{
			this.savePath = savePath;
		}

		/// <summary>
		/// Reads the app setting once, falling back to 4096 when it is missing or empty. A
		/// non-numeric value makes int.Parse throw.
		/// </summary>
		private int BufferSize
		{
			get
			{
				if (this.bufferSize < 0)
				{
					string bufferSizeParam = ConfigurationManager.AppSettings[BufferSizeKey];
					if ((bufferSizeParam == null)||(bufferSizeParam == string.Empty))
					{
						bufferSizeParam = DefaultBufferSize;
					}
					this.bufferSize = int.Parse(bufferSizeParam);
				}
				return this.bufferSize;
			}
		}


					
		private long MaxUploadRequestLength
		{
			get
			{
				if (this.maxUploadRequestLength < 0)
				{
					string maxLenString = ConfigurationManager.AppSettings[MaxUploadRequestLengthKey];
					if ((maxLenString == null)||(maxLenString == string.Empty))
					{
						maxLenString = DefaultRequestLength;
					}
					this.maxUploadRequestLength = long.Parse(maxLenString) * 1024;
				}
				return this.maxUploadRequestLength;
			}
		}

		private void ParseAndLoad(HttpWorkerRequest httpWorker, HttpContext context, StoredFileSet fileSet, IFileStorageManager fileStoreManager, string usid)
		{
			FileInfo outputFileInfo = null;
			byte[] buffer = new byte[BufferSize];
			byte[] origPreloadedBody = httpWorker.GetPreloadedEntityBody();
			string contentTypeHeader = httpWorker.GetKnownRequestHeader(HttpWorkerRequest.HeaderContentType);
			string contentLengthHeader = httpWorker.GetKnownRequestHeader(HttpWorkerRequest.HeaderContentLength);

			this.contentLength = Int64.Parse(contentLengthHeader);

			// The declared length is checked before any byte is read, so an oversized request is
			// refused with 413 without consuming its body.
			if (this.contentLength > this.MaxUploadRequestLength)
				throw new HttpException(413, "Request Entity Too Large"); 
			
			// For a Content-Type of `multipart/form-data; boundary=xyz`, the delimiter becomes
			// `--xyz`.
			string boundaryString = "--" + GetAttribute(contentTypeHeader, "boundary");
			byte[] boundary = Encoding.ASCII.GetBytes(boundaryString);
			MemoryStream preloadedEntityBodyStream = new MemoryStream();

			// Output starts on the memory stream, so the preamble before the first delimiter never
			// reaches a file.
			Stream outputStream = preloadedEntityBodyStream;

			FileStream fs = null;

			this.readPosition = this.writePosition = this.parsePosition = 0;

			try
			{
				while (CopyUntilBoundary(boundary, preloadedEntityBodyStream, httpWorker, origPreloadedBody, outputStream, buffer))
				{
					if (outputStream is FileStream)
						outputStream.Close();

					string outputFilename = null;
					string fieldName = null;

					// The first delimiter is matched without a leading CRLF. CRLF is then
					// prepended so that later matches also take in the line break ending the
					// previous part's data, keeping it out of saved files. Once the delimiter
					// starts with CR, the first GetLine consumes that CRLF.
					if (boundary[0] != '\r')
					{
						byte[] newboundary = new byte[boundary.Length + 2];
						Buffer.BlockCopy(boundary, 0, newboundary, 2, boundary.Length);
						newboundary[0] = (int)'\r';
						newboundary[1] = (int)'\n';
						boundary = newboundary;
					}
					else
					{
						GetLine(buffer);
					}

					// Consumes the rest of the delimiter line, such as `--xyz` or the closing
					// `--xyz--`.
					GetLine(buffer);

					string contentDispositionHeader;
					// Stops at the first line without a colon, normally the blank line ending the
					// headers, which that call has already consumed. Null means no newline is left
					// in the buffered data.
					while ((contentDispositionHeader = GetLine(buffer)) != null)
					{
						int colon = contentDispositionHeader.IndexOf(':');
						if (colon < 0)
							break;
						string headerName = contentDispositionHeader.Substring(0, colon);
						if (String.Compare(headerName, ContentDispositionHeaderName, true) == 0)
						{
							fieldName = GetAttribute(contentDispositionHeader, "name");
							outputFilename = GetAttribute(contentDispositionHeader, "filename");
						}
						else if (String.Compare(headerName, "Content-Type", true) == 0)
						{
							string subContentType = contentDispositionHeader.Substring(colon + 1).Trim();
						}
					}

					// Only parts with a non-empty name and filename go to disk. Plain form fields
					// keep writing to the memory stream.
					if ((outputFilename != null) && (outputFilename.Length > 0) && (fieldName != null) && (fieldName.Length > 0))
					{
						((IStoredFileTicketPrivate)fileSet.Ticket).SetFilename(outputFilename);
						((IFileStorageManagerEvents)fileStoreManager).InvokeBeforeUserStoreFileEvent(usid, fileSet.Ticket.Id);

						// Let the user change the path.
						string finalOutputFilename = GetFileSavePath(usid, fileSet);

						((IStoredFileTicketPrivate)fileSet.Ticket).SetFilename(finalOutputFilename);
						// The before-store event ran with the client's filename set, and
						// GetFileSavePath read Ticket.Filename afterwards, so a handler's change
						// to it takes effect. The set is then persisted with the resolved full
						// path.
						SetStoredFileSet(fileStoreManager, context, usid, fileSet);

						outputFileInfo = new FileInfo(finalOutputFilename);

						outputStream = fs = outputFileInfo.Create();

						// Skips the part's header lines so they are not written into the new file.
						// In the other branch they are not skipped and land in the memory stream.
						this.readPosition = this.parsePosition;
					}
					else
					{
						outputStream = preloadedEntityBodyStream;
					}
				}
				// Reached after input runs out. The output stream is whichever one the last part
				// selected.
				outputStream.WriteByte((int)'\n');
			}
			catch (Exception exc)
			{
				// Every failure in the loop, including a 413 from WriteParsedToOutputStream, is
				// rethrown as ApplicationException carrying the original. The partly written file
				// is closed and deleted first.
				if (fs != null)
				{
					fs.Close();
					fs = null;
				}
				if ((outputFileInfo!=null)&&(outputFileInfo.Exists))
					outputFileInfo.Delete();
				throw new ApplicationException("Upload operation failed", exc);
			}
			finally
			{
				// Also runs on success, closing the last file and the memory stream. outputStream
				// is always one of these two.
				if (fs != null)
				{
					fs.Close();
					fs = null;
				}
				if (preloadedEntityBodyStream != null)
				{
					preloadedEntityBodyStream.Close();
					preloadedEntityBodyStream = null;
				}
			}

			// Checked only after a normal return. If the body ended early, grandTotalBytesRead
			// stays below Content-Length and the request fails with 400.
			if (this.grandTotalBytesRead < this.contentLength)
				throw new HttpException(400, "Data length is shorter than Content-Length.");
		}

		/// <summary>
		/// Searches after the first colon for `attrName=`. A quoted value runs to the next quote;
		/// an unquoted one runs to the next ';', else the next space, else the end. For
		/// `Content-Disposition: form-data; name="f"; filename="a.txt"` and "name" it returns `f`.
		/// It returns null when the attribute or the closing quote is missing.
		/// </summary>
		private string GetAttribute(string header, string attrName)
		{
			int pos = header.IndexOf(':');
			string name = attrName + "=";
			int loc = header.IndexOf(name, pos + 1);
			if (loc < 0)
				return null;

			loc += name.Length;

			int endloc;
			if (header[loc] == '"')
			{
				loc++;
				endloc = header.IndexOf('"', loc);
				if (endloc < 0)
					return null;
			}
			else
			{
				endloc = header.IndexOf(';', loc);
				if (endloc < 0)
					endloc = header.IndexOf(' ', loc);
				if (endloc < 0)
					endloc = header.Length;
			}
			return header.Substring(loc, endloc - loc);
		}

		/// <summary>
		/// Returns true with parsePosition on the first byte of the next delimiter, after
		/// everything before it has gone to outputStream. Returns false once input is exhausted
		/// without a match.
		/// </summary>
		private bool CopyUntilBoundary(byte[] boundary, MemoryStream preloadedEntityBodyStream, System.Web.HttpWorkerRequest httpWorker, byte[] origPreloadedBody, Stream outputStream, byte[] buffer)
		{
			do
			{
				// Refills when fewer than delimiter length plus 512 unscanned bytes remain.
				// Example: with a 10-byte delimiter, parsePosition 3600 and writePosition 4000,
				// 3610+512 > 4000. Bytes up to 3600 are flushed and the remaining 400 move to the
				// front before more are read.
				if(this.parsePosition + boundary.Length + UploadHandler.MaxHeadersSize > this.writePosition)
				{
					WriteParsedToOutputStream(preloadedEntityBodyStream, outputStream, buffer);
					this.ShiftAndFill(httpWorker, origPreloadedBody, buffer);
				}

				bool foundBountry = FindBoundary(boundary, buffer);

				WriteParsedToOutputStream(preloadedEntityBodyStream, outputStream, buffer);

				if (foundBountry)
				{
					// Parsed bytes were flushed just above, so after the shift the delimiter sits
					// at offset 0 with header lookahead behind it.
					if (this.parsePosition + UploadHandler.MaxHeadersSize > this.writePosition)
						this.ShiftAndFill(httpWorker, origPreloadedBody, buffer);
					return true;
				}
			} while (! this.doneReading);

			return false;
		}

		private void PrintAsString(byte[] arr, int start, int count)
		{
			char[] chars = new char[count];
			int j = 0;
			
			for (int i = start; i < start + count; i++)
			{
				chars[j] = Convert.ToChar(arr[i]);
				j++;
			}
			return;
		}

		/// <summary>
		/// Writes the span from readPosition to parsePosition. It then enforces the limit on both
		/// total bytes read and bytes collected in memory, closing the stream before throwing 413.
		/// </summary>
		private void WriteParsedToOutputStream(MemoryStream preloadedEntityBodyStream, Stream outputStream, byte[] buffer)
		{
			outputStream.Write(buffer, this.readPosition, this.parsePosition - this.readPosition);
			this.readPosition = this.parsePosition;

			if (grandTotalBytesRead > MaxUploadRequestLength || preloadedEntityBodyStream.Length > MaxUploadRequestLength)
			{
				outputStream.Close();
				throw new HttpException(413, "Request Entity Too Large");
			}
		}

		/// <summary>
		/// Moves the unscanned tail to offset 0 and tops the buffer up. Callers flush first, so
		/// readPosition also becomes 0. Example: with parse 3600 and write 4000, 400 bytes move and
		/// writePosition becomes 400.
		/// </summary>
		private void ShiftAndFill(HttpWorkerRequest httpWorker, byte[] origPreloadedBody, byte[] buffer)
		{
			Buffer.BlockCopy(buffer, this.parsePosition, buffer, 0, this.writePosition - this.parsePosition);

			this.writePosition -= this.parsePosition;
			this.readPosition -= this.parsePosition;
			this.parsePosition = 0;

			if (! this.doneReading && FillBuffer(httpWorker, origPreloadedBody, buffer) == 0)
			{
				this.doneReading = true;
			}
		}


		/// <summary>
		/// Each read is capped by free buffer space and by the bytes still due under
		/// Content-Length. Example: with BufferSize 4096, writePosition 1000, Content-Length 10000
		/// and 9500 already read, size is 500. When nothing is due, size 0 makes the read return 0
		/// and sets doneReading. Returns the bytes added by this call.
		/// </summary>
		private int FillBuffer(HttpWorkerRequest httpWorker, byte[] origPreloadedBody, byte[] buffer)
		{
			byte[] origEntityBody = new byte[this.BufferSize];
			int grandTotalBytesReadToBuffer = 0;
			
			if (this.doneReading)
				return 0;

			int totalBytesReadToBuffer = 0;

			int size = (int)Math.Min(this.BufferSize - this.writePosition,
				this.contentLength - this.grandTotalBytesRead);

			while (this.writePosition < this.BufferSize && 
				(totalBytesReadToBuffer = ReadOrigEntityBody(httpWorker, origPreloadedBody,
				origEntityBody, size)) > 0)
			{
				Buffer.BlockCopy(origEntityBody, 0, buffer, this.writePosition, totalBytesReadToBuffer);

				this.writePosition += totalBytesReadToBuffer;
				grandTotalBytesReadToBuffer += totalBytesReadToBuffer;
				this.grandTotalBytesRead += totalBytesReadToBuffer;

				size = (int)Math.Min(this.BufferSize - this.writePosition,
					this.contentLength - this.grandTotalBytesRead);
			}

			if (totalBytesReadToBuffer == 0)
			{
				this.doneReading = true;
			}

			return grandTotalBytesReadToBuffer;
		}

		/// <summary>
		/// Returns the text before the next '\n' in buffered data, minus a trailing '\r', decoded
		/// as UTF-8, and moves parsePosition past the '\n'. Returning null leaves the position
		/// unchanged.
		/// </summary>
		private string GetLine(byte[] buffer)
		{
			int start = this.parsePosition;
			int newline = Array.IndexOf(buffer, (byte)'\n', this.parsePosition, this.writePosition - this.parsePosition);
			if (newline < 0)
				return null;
			// Move parse position.
			this.parsePosition = newline + 1;

			// Handle '\r\n'
			if (newline > 0 && buffer[newline - 1] == '\r')
				newline--;

			// Return line as UTF-8 string.
			return Encoding.UTF8.GetString(buffer, start, newline - start);
		}

		/// <summary>
		/// Serves bytes from the body ASP.NET preloaded, tracked by preloadedBodyPosition, before
		/// reading from the worker. Example: for count 4096 with 1000 preloaded bytes left, 1000
		/// are copied and up to 3096 are requested from ReadEntityBody.
		/// </summary>
		private int ReadOrigEntityBody(HttpWorkerRequest httpWorker, byte[] origPreloadedBody, byte[] destBuf, int count)
		{
			int totalBytesRead = 0;

			if (origPreloadedBody != null)
			{
				int bytesToReadFromOrigPreloadedBody = Math.Min(count, origPreloadedBody.Length - this.preloadedBodyPosition);
				if (bytesToReadFromOrigPreloadedBody > 0)
				{
					Buffer.BlockCopy(origPreloadedBody, this.preloadedBodyPosition, destBuf, totalBytesRead, bytesToReadFromOrigPreloadedBody);
				}

				this.preloadedBodyPosition += bytesToReadFromOrigPreloadedBody;

				if (bytesToReadFromOrigPreloadedBody < count)
					origPreloadedBody = null;

				count -= bytesToReadFromOrigPreloadedBody;
				totalBytesRead += bytesToReadFromOrigPreloadedBody;
			}

			if (count > 0)
			{
				byte[] tempBuffer = new byte[count];
				int bytesRead = httpWorker.ReadEntityBody(tempBuffer, count);
				if (bytesRead > 0)
				{
					Buffer.BlockCopy(tempBuffer, 0, destBuf, totalBytesRead, bytesRead);
				}
				totalBytesRead += bytesRead;
			}

			return totalBytesRead;
		}

		/// <summary>
		/// At each line end at least a delimiter length ahead, compares the bytes just before it,
		/// or before a trailing `--`, with the delimiter. Example: with delimiter CRLF`--ab` (6
		/// bytes) and data CRLF`--ab--`CRLF, newline steps back to the CR, then 6 and 2 more,
		/// landing on the leading CR.
		/// </summary>
		private bool FindBoundary(byte[] boundary, byte[] buffer)
		{
			while (this.parsePosition + boundary.Length + 2 < this.writePosition)
			{
				int newline = Array.IndexOf<byte >(buffer, (byte)'\n', this.parsePosition + boundary.Length, this.writePosition - (this.parsePosition + boundary.Length));
				if (newline < 0)
				{
					this.parsePosition = this.writePosition;
					if (! this.doneReading)
						// There may be a partially complete boundary so don't skip past them 
						// until we know there will be no more data. In this case, don't need
						// to check for the missing \r thanks to MaxHeadersSize check.
						this.parsePosition -= (boundary.Length + 2);
					return false;
				}

				if (newline > 0 && buffer[newline - 1] == '\r')
					newline--;

				if (newline - boundary.Length >= 0)
				{
					this.parsePosition = newline - boundary.Length;
					if (newline >= 2 && buffer[newline - 1] == '-' && buffer[newline - 2] == '-')
						this.parsePosition -= 2;

					// Check for the boundary on this line with a preceeding \r\n
					
					if (this.parsePosition >= 0 &&
						this.ArraysEqual(boundary, 0, buffer, this.parsePosition, boundary.Length))
					{
						return true;
					}

					// Else, advance past newline and continue.
					this.parsePosition = newline;
				}
				else
				{
					// Not enough room for boundary on last line.
					this.parsePosition = newline;
				}
			}

			return false;
		}

		/// <summary>
		/// Spans that run past either array compare unequal instead of throwing.
		/// </summary>
		private bool ArraysEqual(byte[] arr1, int pos1, byte[] arr2, int pos2, int count)
		{
			if (pos1 + count > arr1.Length || pos2 + count > arr2.Length)
				return false;

			for (int i = 0; i < count; i++)
			{
				if (arr1[pos1 + i] != arr2[pos2 + i])
					return false;
			}

			return true;
		}

		/// <summary>
		/// The session id and file set are resolved and checked before the body is read. The
		/// after-store event fires only if ParseAndLoad returns without throwing.
		/// </summary>
		public void UploadFile(HttpContext context, HttpWorkerRequest httpWorker)
		{
			IFileStorageManager fileStoreManager = JalvoVan.Std.FileStorageManager.Service.FileStorageManager.GetInstance();

			string usid = GetUSID(fileStoreManager, context);
			if (usid == null)
				throw new ApplicationException("USID is null");

			StoredFileSet fileSet = GetStoredFileSet(fileStoreManager, context, usid);

			if (fileSet.UploadPolicy == null)
				throw new ApplicationException("Invalid ticket Id. Upload policy cannot be null.");

			if (fileSet.IsEmpty)
				throw new ApplicationException("Supplied Ticket Id is invalid.");

			this.ParseAndLoad(httpWorker, context, fileSet, fileStoreManager, usid); 
			
			((IFileStorageManagerEvents)fileStoreManager).InvokeAfterUserStoreFileEvent(usid, fileSet.Ticket.Id);
		}
		/// <summary>
		/// Prefers the USID header. Otherwise it scans every session storage for a stored file
		/// whose Id equals the `id` query value and returns that storage's Usid. No match leaves
		/// null, which UploadFile rejects.
		/// </summary>
		private string GetUSID(IFileStorageManager fileStoreManager, HttpContext context)
		{
			string usid = context.Request.Headers[USIDKey];
			
			if (usid == null)
			{
				// Try to extract the USID from the file's ticket id
				string ticketId = context.Request.QueryString[TicketIdKey];
				
				if ((ticketId == null) || (ticketId == string.Empty))
					throw new ApplicationException("Cannot find Ticket Id in upload request.");

				ISessionFileStorage sessionFileStorage = null;
				IStoredFileTicket fileTicket = null;

				for(int i=0; i <= fileStoreManager.SessionFileStorages.Count-1; i++)
				{
					sessionFileStorage = fileStoreManager.SessionFileStorages[i];
					for(int j=0; j <= sessionFileStorage.StoredFileTickets.Count-1; j++)
					{
						fileTicket = sessionFileStorage.StoredFileTickets[j];
						if (fileTicket.Id == ticketId)
							return sessionFileStorage.Usid;
					}
				}
			}
			return usid;
		}

		private StoredFileSet GetStoredFileSet(IFileStorageManager fileStoreManager, HttpContext context, string usid)
		{
			// Unlike GetUSID, this accepts an empty value and passes it to the lookup.
			string ticketId = context.Request.QueryString[TicketIdKey];
			if (ticketId == null)
				throw new ApplicationException("Cannot find Ticket Id in upload request.");

			ISessionFileStorage sessionFileStorage = fileStoreManager.GetSessionFileStorage(usid);
			
			return sessionFileStorage.GetStoredFileTicketSetByTicketId(ticketId);
		}
		private void SetStoredFileSet(IFileStorageManager fileStoreManager, HttpContext context, string usid, StoredFileSet fileSet)
		{
			if (context == null)
				throw new ArgumentException("Context cannot be null", "context");
			if (usid==null)
				throw new ArgumentException("USID cannot be null", "usid");
			if (fileSet.IsEmpty)
				throw new ArgumentException("Stored File Set cannot be empty", "fileSet");

			ISessionFileStorage sessionFileStorage = fileStoreManager.GetSessionFileStorage(usid);
			sessionFileStorage.UpdateStoredFileSet(fileSet);
		}

		/// <summary>
		/// Builds savePath/usid/id/filename, creating the two directories as needed. The root must
		/// already exist. Path.GetFileName drops any directory part of the stored name, so
		/// `dir\a.txt` becomes `a.txt`.
		/// </summary>
		private string GetFileSavePath(string usid, StoredFileSet fileSet)
		{
			if (Directory.Exists(this.savePath) == false)
				throw new ApplicationException("Upload directory does not exist.");

			string basePath = CombineUnderBase(this.savePath, usid);

			if (Directory.Exists(basePath) == false)
				Directory.CreateDirectory(basePath);
			
			basePath = CombineUnderBase(basePath, fileSet.Ticket.Id);
			
			if (Directory.Exists(basePath) == false)
				Directory.CreateDirectory(basePath);
			
            basePath = CombineUnderBase(basePath, Path.GetFileName(fileSet.Ticket.Filename));

			return basePath;
		}

		/// <summary>
		/// Resolves the combined path and throws unless it lies strictly below basePath. A part
		/// such as `..`, an absolute path, or one resolving to basePath itself is rejected. The
		/// prefix comparison ignores case.
		/// </summary>
		private static string CombineUnderBase(string basePath, string part)
		{
			string combined = Path.Combine(basePath, part);
			string root = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullCombined = Path.GetFullPath(combined);
			if (!fullCombined.StartsWith(root, StringComparison.OrdinalIgnoreCase) || fullCombined.Length <= root.Length)
				throw new ApplicationException("Upload path is outside the upload directory.");
			return combined;
		}
	}
}
