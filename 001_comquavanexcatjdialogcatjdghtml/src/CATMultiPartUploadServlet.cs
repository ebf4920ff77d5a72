/*
 * Parses a multipart/form-data request body one part at a time, for a servlet that accepts file
 * uploads. MultiPartsProcessor wraps the raw input and keeps a sliding window as long as the
 * delimiter (CRLF, two dashes, then the boundary). Its own read() hands out body bytes only until
 * that window equals the delimiter. Each hasMoreParts call drains the rest of the current part and
 * reads the next part's header lines through StringParser into a per-part table. It then either
 * buffers a plain field's value into a parameter table that outlives the part, or leaves a file's
 * bytes in the stream. The processor itself is both the current part returned by nextPart and the
 * file stream it exposes, so a caller must read a file part before calling hasMoreParts again,
 * which discards whatever was left unread.
 */
using System;
using java.io;
using java.util;
namespace com.quavanex.catjdialog.catjdghtml
{
    using com.ms.vjsharp.lang;
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsymonitor;

	/// <summary>
	/// This class implements a servlet for CATIA based applications. It may be
	/// inherited (overriden) by an application-specific servlet, that will
	/// translate POST requests.
	/// 
	/// Recognized extended tags:
	///  - upload: Use this tag to send a file (HTML forms must be encoded with
	/// enctype="multipart/form-data")
	/// @version 1.5
	/// </summary>
	public partial class CATMultiPartUploadServlet:CATServlet
	{
		private static CATIMonitor _trace = CATMonitorManager.getMonitor(java.lang.Class.FromType(typeof(CATMultiPartUploadServlet)));


		/// <summary>
		/// Constructor.
		/// </summary>
		public CATMultiPartUploadServlet()
		{
		}

		/// <summary>
		/// Calls ObjectImpl.clone first, then returns the shallow copy made by
		/// base.MemberwiseClone; the nested classes below repeat this pattern.
		/// </summary>
		public new object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		#region Inner Class MultiPartsProcessor
		
		/// <summary>
		/// Serves at once as the iterator over parts, as the current part's metadata and as the
		/// InputStream of its file content; all three views share one set of fields that
		/// internalHasMoreParts resets for each part.
		/// </summary>
		private class MultiPartsProcessor:InputStream, IMultiPartsProcessor, IUploadPart
		{

			/// <summary>
			/// Accessor.
			/// </summary>
			/// <returns>java.lang.String</returns>
			/// <roseuid>3610AE450063</roseuid>
			public String getParameter(String iName)
			{
				// Holds only data-field values from parts that hasMoreParts has already passed, so
				// a field placed after a file part in the body stays null until the iteration
				// reaches it, and a later part with the same name replaces the earlier value.
				return (String)_params.get(iName);
			}

			/// <summary>
			/// Accessor.
			/// </summary>
			/// <returns>java.lang.String</returns>
			/// <roseuid>3610AF57019D</roseuid>
			private String getFormData(String iEntry)
			{
				String lRes = (String)_formData.get(iEntry);
				// readHeader stores an empty value as NULL_VALUE because Hashtable rejects null;
				// this reference comparison against the same constant turns the marker back into
				// null, and a missing key also yields null.
				if (lRes == (object)NULL_VALUE)
				{
					return null;
				}
				return lRes;
			}

			/// <summary>
			/// see IUploadSupport.
			/// </summary>
			/// <returns>java.lang.String</returns>
			/// <roseuid>3610B26D03A2</roseuid>
			public String getFileName()
			{
				return getFormData("content-disposition@filename");
			}

			/// <summary>
			/// see IUploadSupport.
			/// </summary>
			/// <returns>java.io.InputStream</returns>
			/// <roseuid>3610B26D03C0</roseuid>
			public InputStream getFileInputStream()
			{
				// The part's file bytes come through this object's own read(), which returns -1 at
				// the part's closing delimiter.
				return this;
			}

			/// <summary>
			/// see IUploadPart.
			/// </summary>
			/// <returns>java.lang.String</returns>
			/// <roseuid>3610B26D03E3</roseuid>
			public String getInputName()
			{
				return getFormData("content-disposition@name");
			}

			/// <summary>
			/// see IUploadPart.
			/// </summary>
			/// <returns>java.lang.String</returns>
			/// <roseuid>3610B27B0039</roseuid>
			public String getDataInputValue()
			{
				return _inputValue;
			}

			/// <summary>
			/// see IUploadSupport.
			/// </summary>
			/// <returns>java.lang.String</returns>
			/// <roseuid>3610B27B0060</roseuid>
			public String getFileContentType()
			{
				return getFormData("content-type");
			}

			/// <summary>
			/// see IUploadPart.
			/// </summary>
			/// <returns>boolean</returns>
			/// <roseuid>3610B27B0085</roseuid>
			public bool isFileUpload()
			{
				// Tests the raw table rather than getFileName, so filename="" (stored as
				// NULL_VALUE) still counts as a file upload even though getFileName returns null
				// for it.
				return _formData.get("content-disposition@filename") != null;
			}

			/// <summary>
			/// see IUploadSupport.
			/// </summary>
			/// <returns>boolean</returns>
			/// <roseuid>3610B27B00A9</roseuid>
			public bool looksLikeAnInvalidFile()
			{
				return _emptyStream;
			}
			
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <exception cref="java.io.IOException">
			/// 	Zero or more exceptions.
			/// </exception>
			/// <roseuid>36127066012D</roseuid>
			public MultiPartsProcessor(String iContentType, InputStream iInput)
			{
				_bytesBuffer = new ByteArrayOutputStream();
				_fifoPos = 0;
				_formData = new Hashtable();
				_inputValue = null;
				_emptyStream = false;
				_input = iInput;
				String lBoundary = getBoundary(iContentType);
				java.lang.System.@out.println("ContentType: " + iContentType + " (indexof: " + StringImpl.indexOf(iContentType, "boundary=") + "/lastindexof: " + StringImpl.lastIndexOf(iContentType, "boundary=") + ")");
				_trace.traceText("new MultiPartsProcessor with boundary [" + lBoundary + "].");
				// The delimiter to search for is CRLF, two dashes, then the boundary; for example,
				// boundary AaB03x gives the 10 bytes \r\n--AaB03x, which is also the size of the
				// window built below.
				lBoundary = CRLF + "--" + lBoundary;
				_boundary = StringImpl.getBytes(lBoundary);
				int lLen = _boundary.Length;
				_fifoBuffer = new sbyte[lLen];
				_fifoPos = 0;
				// A body may open with --boundary and no CRLF before it, so CR and LF are put into
				// the window by hand and the remaining bytes are filled from the input; if the
				// body does start that way, the window already matches and the first hasMoreParts
				// skips nothing.
				_fifoBuffer[0] = (sbyte)CR;
				_fifoBuffer[1] = (sbyte)LF;
				fillBuffer(_fifoBuffer, 2, _boundary.Length-2);
			}
			
			/// <summary>
			/// Extract a boundary from a MimeType.
			/// </summary>
			/// <returns>
			/// null if no extracted boundary.
			/// </returns>
			/// <roseuid>3610B30403E3</roseuid>
			private String getBoundary(String iContentType)
			{
				/* boundary should be the last parameter of the ContentType */
				int lIdx = StringImpl.lastIndexOf(iContentType, "boundary=");
				// Returns null when the content type carries no boundary parameter.
				if (lIdx<0)
					return null;
				// lIdx+9 skips the nine characters of boundary=; multipart/form-data;
				// boundary=AaB03x leaves AaB03x, and an unquoted value keeps everything after it.
				String lBoundary = StringImpl.substring(iContentType, lIdx+9);
				if (StringImpl.charAt(lBoundary, 0)=='\"')
				{
					// A quoted value keeps the text between the opening quote and the last quote,
					// e.g. "AaB03x" gives AaB03x.
					lIdx = StringImpl.lastIndexOf(lBoundary, '\"');
					lBoundary = StringImpl.substring(lBoundary, 1, lIdx);
				}
				return lBoundary;
			}

			/// <returns>boolean</returns>
			/// <roseuid>3610B30600B1</roseuid>
			private bool isOnBoundary()
			{
				// _fifoPos is the slot of the oldest byte in the circular window, so boundary byte
				// i is compared with slot (i+_fifoPos) modulo the length, starting from the last
				// byte.
				for(int i=_boundary.Length-1;i >= 0;i--)
				{
					if (_boundary[i]!=_fifoBuffer[(i+_fifoPos)%_boundary.Length])
						return false;
				}
				return true;
			}

			/// <returns>int</returns>
			/// <exception cref="java.io.IOException">
			/// 	Zero or more exceptions.
			/// </exception>
			/// <roseuid>3610B30602AC</roseuid>
			public override int read() /* throws IOException */
			{
				// A matched delimiter is not consumed, so every later call keeps returning -1
				// until internalHasMoreParts reads past it.
				if (isOnBoundary())
					return -1;
				// Each call reads one new input byte into the oldest byte's slot and returns that
				// oldest byte, so returned data lags the input by the delimiter length and a
				// delimiter is recognised before any of its bytes are handed out.
				int lCur = nextByte();
				if (lCur<0)
				{
					_trace.traceText("Error: end of input stream reached before terminating boundary!");
					// Input ending inside a part means the closing delimiter never came; when this
					// happens during internalHasMoreParts, hasMoreParts turns the exception into
					// false.
					throw new IOException("End of input stream reached before terminating boundary.");
				}
				int lRes = _fifoBuffer[_fifoPos];
				// The window holds signed bytes; adding 256 maps -128..-1 to 128..255 (a stored
				// -23 is returned as 233), which keeps -1 free to mean end of part.
				if (lRes<0)
					lRes += 256;
				_fifoBuffer[_fifoPos] = (sbyte)lCur;
				_fifoPos++;
				if (_fifoPos>=_boundary.Length)
					_fifoPos = 0;
				return lRes;
			}
			
			/// <returns>boolean</returns>
			/// <exception cref="java.io.IOException">
			/// 	Zero or more exceptions.
			/// </exception>
			/// <roseuid>36127066029F</roseuid>
			public bool internalHasMoreParts() /* throws IOException */
			{
				/* find next part */
				if (_trace.isTracing(2))
					_trace.traceText("Info: look for next part...");
				
				// Per-part state is cleared first, so nothing from the previous part remains
				// visible if this call fails or hits the end; _params is left as is.
				_formData.clear();
				_inputValue = null;
				_emptyStream = false;
				
				/* boundary was read, search until end of line */
				_bytesBuffer.reset();
				int lCur, lLenSkipped;
				// Drains the unread rest of the previous part, or any text before the first
				// delimiter; only the first BUFFER_MAX_LEN+1 bytes are kept, for trace output.
				for(lLenSkipped=0;(lCur = read())>=0;lLenSkipped++)
				{
					if (lLenSkipped<=BUFFER_MAX_LEN)
						_bytesBuffer.write(lCur);
				}
				if (lLenSkipped>0)
					if (_trace.isTracing(2))
						if (lLenSkipped>_bytesBuffer.size())
							_trace.traceText("Info: skipped " + lLenSkipped + " bytes from last part: [" + _bytesBuffer + "...].");
						else
							_trace.traceText("Info: skipped " + lLenSkipped + " bytes from last part: [" + _bytesBuffer + "].");
					else if (_trace.isTracing(0))
						_trace.traceText("Info: skipped " + lLenSkipped + " bytes from last part.");
				
				/* check end of input stream */
				int lCR = nextByte();
				// These are the two bytes right after the delimiter: CR LF starts another part,
				// and anything else is taken as the closing --.
				int lLF = nextByte();
				if (lCR==CR && lLF==LF)
				{
					// CR-LF => new part
					if (_trace.isTracing(2))
						_trace.traceText("Info: init next part...");
					// Headers are read up to and including their blank line, then the window is
					// refilled from the first content byte with _fifoPos back at 0.
					readHeaders();
					int lLenRead = fillBuffer(_fifoBuffer, 0, _fifoBuffer.Length);
					_fifoPos = 0;
					// Fewer bytes than the delimiter length means the body ended before this part
					// could be closed.
					if (lLenRead<_boundary.Length)
					{
						_trace.traceText("Error: unexpected input stream end (" + lLenRead + " bytes read instead of " + _boundary.Length + ").");
						return false;
					}
					if (isFileUpload())
					{
						_trace.traceText("Info: file upload part [" + getInputName() + "]=[" + getFileName() + "] (" + getFileContentType() + ") initialised.");
						// When the delimiter directly follows the blank line, the window already
						// matches and the file has no bytes.
						if (isOnBoundary())
						{
							_emptyStream = true;
							_trace.traceText("Warning: file input stream is empty.");
						}
					}
					else
					{
						// A data field is buffered whole and decoded as ISO-8859-1, which maps
						// each byte to one char; the value is also stored in _params under the
						// field's name.
						_bytesBuffer.reset();
						while((lCur=read())>=0)
							_bytesBuffer.write(lCur);
						_inputValue = _bytesBuffer.toString(ENCODING);
						_trace.traceText("Info: input data part [" + getInputName() + "]=[" + _inputValue + "].");
						_params.put(getInputName(), _inputValue);
					}
					return true;
				}
				else
				{
					// -- => end of multiparts
					if (lCR!='-' || lLF!='-')
						_trace.traceText("Warning: unexpected bytes after terminating boundary: '" + lCR + "' '" + lLF + "'");
					
					/* read unexpected chars (EOL) */
					lCR = nextByte();
					lLF = nextByte();
					// End of input right after the closing -- is the normal finish.
					if (lCR<0 || lLF <0)
					{
						_trace.traceText("Info: terminating boundary read. No more part.");
						return false;
					}
					
					/* read unexpected input after "-- CR LF". Skip until end of stream or error. */
					_bytesBuffer.reset();
					lLenSkipped = 0;
					// CR LF is expected after the closing delimiter; any other two bytes are
					// counted as skipped, together with the rest of the stream.
					if (lCR!=CR || lLF!=LF)
					{
						_bytesBuffer.write(lCR);
						_bytesBuffer.write(lLF);
						lLenSkipped+=2;
					}
					// Consumes everything up to end of input, with the same trace capture limit as
					// above.
					for (; (lCur = nextByte())>=0; lLenSkipped++)
					{
						if (lLenSkipped<=BUFFER_MAX_LEN)
							_bytesBuffer.write(lCur);
					}
					if (lLenSkipped>0)
						if (_trace.isTracing(2))
							if (lLenSkipped>_bytesBuffer.size())
								_trace.traceText("Warning: skipped " + lLenSkipped + " bytes after terminating boundary: [" + _bytesBuffer + "...].");
							else
								_trace.traceText("Warning: skipped " + lLenSkipped + " bytes after terminating boundary: [" + _bytesBuffer + "].");
						else if (_trace.isTracing(0))
							_trace.traceText("Warning: skipped " + lLenSkipped + " bytes after terminating boundary.");
					
					_trace.traceText("Info: terminating boundary read. No more part.");
					return false;
				}
			}

			/// <exception cref="java.io.IOException">
			/// 	Zero or more exceptions.
			/// </exception>
			/// <roseuid>3610B306032C</roseuid>
			private void readHeaders() /* throws IOException */
			{
				// Stops at the empty line ending the headers (readUnicodeLine gives null) or once
				// the last raw read hit end of input (_curByte below 0).
				while (_curByte>=0)
				{
					String lLine = readUnicodeLine();
					if (lLine==null)
						return;
					StringParser lParser = new StringParser(lLine);
					readHeader(lParser);
					// Text that readHeader left unparsed, e.g. after a malformed parameter, is
					// only traced.
					if (lParser.available()>0)
						if (_trace.isTracing(2))
							_trace.traceText("Warning: skipped " + lParser.available() + " chars after terminating boundary: [" + lParser.getAvailable() + "].");
						else if (_trace.isTracing(0))
							_trace.traceText("Warning: skipped " + lParser.available() + " chars after terminating boundary.");
				}
			}

			/// <summary>
			/// See rfc2047.
			/// </summary>
			/// <roseuid>3610B30601B4</roseuid>
			private void readHeader(StringParser iParser) /* throws IOException */
			{
				/* "name" */
				String lName = iParser.readStringUntil(BLANK_CHARS+HEADERSEP_CHARS+CR);
				// An empty name, for instance a line starting with a blank or a separator,
				// abandons the whole line.
				if (lName==null)
				{
					_trace.traceText("Warning: null header name read. Skip rest of line.");
					return;
				}
				// Content-Disposition: form-data; name="f1"; filename="a.txt" is stored as
				// content-disposition=form-data, content-disposition@name=f1 and
				// content-disposition@filename=a.txt; header names are lowercased, parameter names
				// keep their case.
				lName = StringImpl.toLowerCase(lName);

				/* ":" */
				if (!iParser.readChar(':', BLANK_CHARS))
				{
					_trace.traceText("Warning: ':' expected after header name [" + lName + "] : '" + _curByte + "' read instead. Skip rest of line.");
					return;
				}
				iParser.skipChars(BLANK_CHARS);
				
				/* "value" */
				String lValue = iParser.readStringUntil(BLANK_CHARS+";"+CR);
				if (lValue==null)
				{
					_trace.traceText("Warning: null header value read for [" + lName + "].");
					// The key still exists, but getFormData returns null for it.
					_formData.put(lName, NULL_VALUE);
				}
				else
				{
					if (_trace.isTracing(2))
						_trace.traceText("Info: header read [" + lName + "] = [" + lValue + "].");
					_formData.put(lName, lValue);
				}

				iParser.skipChars(BLANK_CHARS);
				// Each pass parses one "; name=value" parameter; a syntax error drops the rest of
				// the line but keeps the parameters already stored.
				while (iParser.available()>0)
				{
					/* ";" */
					if (!iParser.readChar(';', BLANK_CHARS))
					{
						_trace.traceText("Warning: ';' expected after header name and value [" + lName + "] = [" + lValue + "] : '" + _curByte + "' read instead. Skip rest of line.");
						return;
					}
					iParser.skipChars(BLANK_CHARS);
					
					/* "name" */
					String lOptName = iParser.readStringUntil(BLANK_CHARS+HEADERSEP_CHARS+CR);
					if (lOptName==null)
					{
						_trace.traceText("Warning: null optional header name. Skip rest of line.");
						return;
					}
					/* "=" */
					if (!iParser.readChar('=', BLANK_CHARS))
					{
						_trace.traceText("Warning: '=' expected after header optional name [" + lOptName + "]. '" + _curByte + "' read instead. Skip rest of line.");
						return;
					}

					/* [ quoted ] */
					bool lInQuotes = iParser.readChar('\"', BLANK_CHARS);

					/* "value" */
					String lOptValue;
					// An unquoted value ends at ; or CR and so keeps inner and trailing blanks; a
					// quoted value ends at the next quote and may contain ; and blanks.
					if (!lInQuotes)
						lOptValue = iParser.readStringUntil(";"+CR);
					else
						lOptValue = iParser.readStringUntil("\""+CR);
					
					/* [ quoted ] */
					if (lInQuotes && !iParser.readChar('\"', null))
					{
						_trace.traceText("Warning: closing quotes expected after header optional [" + lOptName + "] = [" + lOptValue + "]. '" + _curByte + "' read instead. Skip rest of line.");
						return;
					}

					if (_trace.isTracing(2))
						_trace.traceText("Info: optional header read [" + lOptName + "]=[" + lOptValue + "]");
					// An empty value such as filename="" is stored as NULL_VALUE under
					// header@parameter.
					if (lOptValue==null)
						_formData.put(lName+'@'+lOptName, NULL_VALUE);
					else
						_formData.put(lName+'@'+lOptName, lOptValue);
					iParser.skipChars(BLANK_CHARS);
				}
			}

			/// <returns>int</returns>
			/// <exception cref="java.io.IOException">
			/// 	Zero or more exceptions.
			/// </exception>
			/// <roseuid>3610B501038F</roseuid>
			private int nextByte() /* throws IOException */
			{
				// _curByte keeps the last raw byte read, so readHeaders can tell when input has
				// ended.
				_curByte = _input.read();
				return _curByte;
			}

			/// <returns>int</returns>
			/// <exception cref="java.io.IOException">
			/// 	Zero or more exceptions.
			/// </exception>
			/// <roseuid>36127066035C</roseuid>
			private int fillBuffer(sbyte[] oBuffer, int iOffset, int iLen) /* throws IOException */
			{
				// InputStream.read may return fewer bytes than asked for; the loop tops up one
				// byte at a time, so a short count comes back only at end of input.
				int lLenRead = _input.read(oBuffer, iOffset, iLen);
				for(;lLenRead<iLen;lLenRead++)
				{
					int lByte = _input.read();
					if (lByte<0)
						return lLenRead;
					oBuffer[iOffset+lLenRead] = (sbyte)lByte;
				}
				return lLenRead;
			}

			/// <returns>java.lang.String</returns>
			/// <exception cref="java.io.IOException">
			/// 	Zero or more exceptions.
			/// </exception>
			/// <roseuid>36127066024D</roseuid>
			private String readUnicodeLine() /* throws IOException */
			{
				_bytesBuffer.reset();
				int lCur = nextByte();
				int lLF;
				// One byte is held back so that a CR followed by LF is never written; for 'a' CR
				// LF, 'a' is written, then CR/LF stops the loop and "a" is returned, while a bare
				// CR LF gives null.
				for (lLF = nextByte(); lLF>=0 && (lCur!=CR || lLF!=LF); lCur = lLF, lLF = nextByte())
					_bytesBuffer.write(lCur);
				if (_bytesBuffer.size()==0)
					return null;
				return _bytesBuffer.toString(ENCODING);
			}
			
			/* (non-Javadoc)
			 * @see com.quavanex.catjdialog.catjdghtml.CATMultiPartUploadServlet.IMultiPartsProcessor#hasMoreParts()
			 */
			/// <returns>boolean</returns>
			/// <roseuid>36127066019D</roseuid>
			public bool hasMoreParts()
			{
				try
				{
					// Any IOException while parsing, such as a body cut off before its closing
					// delimiter, is traced and ends the iteration with false.
					return internalHasMoreParts();
				}
				catch (IOException ex)
				{
					_trace.traceException("Error: IOException in internalHasMoreParts():", ex);
					return false;
				}
			}
			
			/// <returns>com.quavanex.catjdialog.catjdghtml.CATMultiPartUploadServlet.IUploadPart</returns>
			/// <roseuid>36127066019E</roseuid>
			public IUploadPart nextPart()
			{
				// Returns the processor itself, so a part's values hold only until the next
				// hasMoreParts call.
				return this;
			}
			
			#region Constants
			/// <summary>
			/// Data-field values by field name, collected across all parts; it is the only table
			/// not cleared between parts.
			/// </summary>
			private Hashtable _params = new Hashtable();
			
			private const char		CR				= '\r';
			private const char		LF				= '\n';
			private const String	CR_ONLY			= "\r";
			private const String	CRLF				= "\r\n";
			private const String	BLANK_CHARS		= " \t\f";
			private const String	HEADERSEP_CHARS	= "()<>@,;:\\\"/[]?=";
			private static readonly String	RET_CHARS		= CR_ONLY + LF;		// "\r\n";
			private const String	NULL_VALUE		= "\0";				// not a true null value because it cannot be added in Hashtable; 0 just as end-mark.
			private const String	ENCODING			= "ISO-8859-1";
			/// <summary>
			/// The &lt;= tests keep up to 4097 bytes for trace output, so a 5000-byte skip is shown
			/// with a trailing ... because the count exceeds the buffer size.
			/// </summary>
			private const int		BUFFER_MAX_LEN	= 1024*4;			// bytes
			#endregion
			
			#region Variables
			private ByteArrayOutputStream		_bytesBuffer;		// mem copy must be avoided; tmp until transformed in String
			
			private sbyte[]						_boundary;		// directly compare bytes
			private InputStream					_input;			// current raw input stream
			private int						_curByte;		// curByte in FIFO; treat LF/CR semantic
			private int						_fifoPos;		// current position in FIFO
			/// <summary>
			/// The sliding window compared with _boundary; _fifoPos is the slot of its oldest byte,
			/// the next one read() returns.
			/// </summary>
			private sbyte[]						_fifoBuffer;		// current buffer for bytes comparison
			private Hashtable					_formData;		// parameters of current part
			private String					_inputValue;		// String value of current part (data input)
			private bool						_emptyStream;	// true if file was attempted but is empty
			#endregion
		
			public new object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Inner Class StringParser
		
		/// <summary>
		/// A cursor over one header line: curChar gives -1 past the end, readStringUntil stops
		/// before any listed char and returns null when nothing matched, and readChar skips the
		/// given chars and consumes c only on a match.
		/// </summary>
		private class StringParser
		{

			/// <returns>boolean</returns>
			/// <roseuid>36127066005D</roseuid>
			public bool readChar(char c, String skip)
			{
				if (skip!=null)
					skipChars(skip);
				if (curChar()!=c)
					return false;
				nextChar();
				return true;
			}

			/// <returns>void</returns>
			/// <roseuid>36127066008B</roseuid>
			public void skipChars(String chars)
			{
				while (curChar()>=0 && StringImpl.indexOf(chars, curChar())>=0)
					nextChar();
			}
			
			/// <returns>java.lang.String</returns>
			/// <roseuid>361270660127</roseuid>
			public String readStringUntil(String chars) /* throws IOException */
			{
				java.lang.StringBuffer lRes = new java.lang.StringBuffer();
				for (; curChar()>=0 && StringImpl.indexOf(chars, curChar())<0; nextChar())
				{
					lRes.append((char)curChar());
				}
				if (lRes.length()==0)
					return null;
				return lRes.ToString();
			}
			
			#region Variables
			private String _string;
			private int	idx;
			#endregion
			
			#region Constructors
			/// <roseuid>3612706600B9</roseuid>
			public StringParser(String iString)
			{
				idx = 0;
				_string = iString;
			}
			#endregion
						
			#region Methods
			/// <returns>int</returns>
			/// <roseuid>361270660072</roseuid>
			public int available()
			{
				return StringImpl.length(_string) - idx;
			}
			
			/// <returns>java.lang.String</returns>
			/// <roseuid>361270660098</roseuid>
			public String getAvailable()
			{
				return StringImpl.substring(_string, idx);
			}
			
			/// <returns>int</returns>
			/// <roseuid>3612706600E5</roseuid>
			private int curChar()
			{
				if (idx>=StringImpl.length(_string))
					return -1;
				return StringImpl.charAt(_string, idx);
			}
			
			/// <returns>int</returns>
			/// <roseuid>36127066010F</roseuid>
			private int nextChar()
			{
				idx++;
				return curChar();
			}
			#endregion
		
			public new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		#endregion

		#region Inner Class IMultiPartsProcessor
		
		private interface IMultiPartsProcessor
		{
			bool hasMoreParts();
			
			IUploadPart nextPart();
			
			String getParameter(String iName);
		}

		#endregion

		#region Inner Class IUploadPart
		
		/// <summary>
		/// isFileUpload decides whether the file accessors or getDataInputValue apply to the part.
		/// </summary>
		private interface IUploadPart   : com.quavanex.catjsystem.CATIUploadSupport
		{
			bool isFileUpload();
			
			String getInputName();
			
			String getDataInputValue();
		}
		#endregion
	}
}
