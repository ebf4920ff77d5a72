/*
 * Adapts one ASP.NET HttpContext to the servlet request interface: reads come from context.Request
 * and writes go to context.Response. The output stream and the PrintWriter over it are made on
 * first use and cached, so getOutput and getWriter write to the same response stream. flush() is
 * how text still buffered in the writer reaches the response. The two nested classes move one byte
 * per call between Java and .NET streams.
 */
using System;
using System.Web;

namespace com.quavanex.catjsystem.catjsydotnet
{
	/// <summary>An ASP.NET request and response seen as a CATServletRequest.</summary>
	public class CATIISServletRequest : CATServletRequest
	{
		private HttpContext _context;
		private java.io.OutputStream _output;
		private java.io.PrintWriter _writer;

		public CATIISServletRequest(HttpContext iContext)
		{
			_context = iContext;
		}

		/// <summary>Sends what the servlet's writer still holds.</summary>
		public virtual void flush()
		{
			if (_writer != null)
				_writer.flush();
		}

		public virtual string getParameter(string iName)
		{
			return _context.Request.Params[iName];
		}

		public virtual java.util.Hashtable getParameters()
		{
			java.util.Hashtable h = new java.util.Hashtable();
			// Query-string keys come first, then form keys. Each value comes from Request[k],
			// which checks QueryString before Form, so a name in both keeps its query-string
			// value. Null keys (such as a bare "?abc") are skipped.
			foreach (string[] pair in new string[][] { _context.Request.QueryString.AllKeys, _context.Request.Form.AllKeys })
				foreach (string k in pair)
					if (k != null)
						h.put(k, _context.Request[k]);
			return h;
		}

		public virtual java.util.Enumeration getParameterNames()
		{
			return getParameters().keys();
		}

		public virtual string getRequestURI()
		{
			return _context.Request.Path;
		}

		public virtual java.io.OutputStream getOutput()
		{
			// Cached so that bytes written here and text written through getWriter share one
			// underlying stream.
			if (_output == null)
				_output = new NetOutputStream(_context.Response.OutputStream);
			return _output;
		}

		public virtual java.io.PrintWriter getWriter()
		{
			// Kept in a field so that flush() can empty it after the servlet returns; otherwise
			// buffered text would never be sent.
			if (_writer == null)
				_writer = new java.io.PrintWriter(getOutput());
			return _writer;
		}

		public virtual java.io.InputStream getInput()
		{
			return new NetInputStream(_context.Request.InputStream);
		}

		public virtual string getContentType()
		{
			return _context.Request.ContentType;
		}

		public virtual int getContentLength()
		{
			return _context.Request.ContentLength;
		}

		public virtual void setCache(bool iCache)
		{
			// true gives Private, which lets the browser cache but not shared caches; false
			// forbids caching.
			_context.Response.Cache.SetCacheability(iCache ? HttpCacheability.Private : HttpCacheability.NoCache);
		}

		public virtual void sendRedirect(string iURL)
		{
			// false leaves the request running, so code after a redirect still executes.
			// sendFullRedirect behaves the same.
			_context.Response.Redirect(iURL, false);
		}

		public virtual void sendFullRedirect(string iFullURL)
		{
			_context.Response.Redirect(iFullURL, false);
		}

		public virtual string getHeader(string iName)
		{
			return _context.Request.Headers[iName];
		}

		public virtual CATBrowserProperties getBrowserProperties()
		{
			return CATBrowserProperties.@get(_context.Request.UserAgent);
		}

		public virtual string getRemoteHost()
		{
			return _context.Request.UserHostName;
		}

		public virtual void sendError(int iCode)
		{
			_context.Response.StatusCode = iCode;
		}

		public virtual void setContentType(string iMimeType)
		{
			_context.Response.ContentType = iMimeType;
		}

		public virtual void setContentLength(int iLength)
		{
			// Written as given; it is not checked against the bytes actually sent.
			_context.Response.AddHeader("Content-Length", iLength.ToString());
		}

		/// <summary>iTime is in milliseconds since 1970 (Java time).</summary>
		public virtual void setDateHeader(string iHeader, long iTime)
		{
			// Example: iTime 86400000 gives 2 Jan 1970 00:00 UTC, sent in RFC 1123 form as "Fri,
			// 02 Jan 1970 00:00:00 GMT".
			DateTime t = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(iTime);
			_context.Response.AppendHeader(iHeader, t.ToString("R"));
		}

		public virtual void setHeader(string iName, string iValue)
		{
			_context.Response.AppendHeader(iName, iValue);
		}

		public virtual string getMethod()
		{
			return _context.Request.HttpMethod;
		}

		public virtual void resetResponse()
		{
			// Discards the buffered body and headers.
			_context.Response.Clear();
		}

		/// <summary>A .NET stream as a Java output stream.</summary>
		public class NetOutputStream : java.io.OutputStream
		{
			private System.IO.Stream _stream;

			public NetOutputStream(System.IO.Stream iStream)
			{
				_stream = iStream;
			}

			public override void write(int b)
			{
				// Only the low 8 bits of b are written, as Java's write(int) defines.
				_stream.WriteByte((byte)b);
			}

			public override void flush()
			{
				_stream.Flush();
			}
		}

		/// <summary>A .NET stream as a Java input stream.</summary>
		public class NetInputStream : java.io.InputStream
		{
			private System.IO.Stream _stream;

			public NetInputStream(System.IO.Stream iStream)
			{
				_stream = iStream;
			}

			public override int read()
			{
				// ReadByte gives -1 at end of stream, which is the same end marker that Java's
				// read() uses.
				return _stream.ReadByte();
			}
		}
	}
}
