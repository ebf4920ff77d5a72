// The start program of the web application on Mono 6.8, where Debian's xsp4 no longer starts (it
// needs TLS types that Mono.Security dropped): an HttpListener on the given address hands every
// request to the ASP.NET runtime of the application's domain, made by ApplicationHost as xsp4 does.
// Usage: mono bin/JalvoVan.Std.Web.Application.exe --address 127.0.0.1 --port 8080 --root <folder>
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace JalvoVan.Std.Web.Application
{
	public class WebServer : MarshalByRefObject
	{
		private HttpListener listener;
		private string root;

		public static void Main(string[] args)
		{
			string address = "127.0.0.1", root = ".";
			int port = 8080;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--address") address = args[i + 1];
				else if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--root") root = args[i + 1];
			}
			root = Path.GetFullPath(root);
			// The application's relative settings (e.g. the Matrix mapping files' folder) are found from its root, as under IIS.
			Directory.SetCurrentDirectory(root);
			// ASP.NET unloads the application's domain when web.config or bin/ change: listen again in a new one.
			while (true)
			{
				WebServer server = (WebServer)ApplicationHost.CreateApplicationHost(typeof(WebServer), "/", root);
				server.Listen(address, port, root);
				Console.WriteLine("Listening on http://{0}:{1}/ (root {2})", address, port, root);
				try
				{
					while (server.IsListening)
						Thread.Sleep(1000);
				}
				catch (AppDomainUnloadedException)
				{
				}
			}
		}

		public bool IsListening { get { return listener.IsListening; } }

		public override object InitializeLifetimeService() { return null; }

		public void Listen(string address, int port, string root)
		{
			this.root = root;
			listener = new HttpListener();
			listener.Prefixes.Add("http://" + address + ":" + port + "/");
			listener.Start();
			AppDomain.CurrentDomain.DomainUnload += delegate { listener.Close(); };
			Thread thread = new Thread(Accept);
			thread.IsBackground = true;
			thread.Start();
		}

		private void Accept()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(delegate { HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context, root)); });
			}
		}
	}

	/// <summary>One request of the listener, as the ASP.NET runtime reads and answers it.</summary>
	internal class ListenerWorkerRequest : HttpWorkerRequest
	{
		private HttpListenerContext context;
		private string root;
		private bool ended;

		public ListenerWorkerRequest(HttpListenerContext context, string root) { this.context = context; this.root = root; }

		/// <summary>The path asked for; a folder's is its Default.aspx, the default document of IIS and xsp.</summary>
		public override string GetUriPath()
		{
			string path = context.Request.Url.AbsolutePath;
			return path.EndsWith("/") && File.Exists(MapPath(path + "Default.aspx")) ? path + "Default.aspx" : path;
		}
		/// <summary>The path up to the first segment with an extension; the rest is path info.</summary>
		public override string GetFilePath()
		{
			string path = GetUriPath();
			int dot = path.IndexOf('.');
			int end = dot < 0 ? -1 : path.IndexOf('/', dot);
			return end < 0 ? path : path.Substring(0, end);
		}

		public override string GetPathInfo() { return GetUriPath().Substring(GetFilePath().Length); }
		public override string GetFilePathTranslated() { return MapPath(GetFilePath()); }
		public override string GetQueryString() { string q = context.Request.Url.Query; return q.Length > 0 ? q.Substring(1) : q; }
		public override string GetRawUrl() { return context.Request.RawUrl; }
		public override string GetHttpVerbName() { return context.Request.HttpMethod; }
		// The listener frames the response itself: the runtime must not chunk it (it does for HTTP/1.1).
		public override string GetHttpVersion() { return "HTTP/1.0"; }
		public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
		public override int GetRemotePort() { return context.Request.RemoteEndPoint.Port; }
		public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
		public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
		public override string GetAppPath() { return "/"; }
		public override string GetAppPathTranslated() { return root + Path.DirectorySeparatorChar; }
		public override string MapPath(string virtualPath) { return Path.Combine(root, virtualPath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar)); }
		public override string GetKnownRequestHeader(int index) { return context.Request.Headers[GetKnownRequestHeaderName(index)]; }
		public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }

		public override string[][] GetUnknownRequestHeaders()
		{
			System.Collections.ArrayList headers = new System.Collections.ArrayList();
			foreach (string name in context.Request.Headers.AllKeys)
				if (GetKnownRequestHeaderIndex(name) < 0)
					headers.Add(new string[] { name, context.Request.Headers[name] });
			return (string[][])headers.ToArray(typeof(string[]));
		}

		public override bool IsEntireEntityBodyIsPreloaded() { return false; }
		public override int ReadEntityBody(byte[] buffer, int size) { return context.Request.InputStream.Read(buffer, 0, size); }

		public override void SendStatus(int statusCode, string statusDescription)
		{
			context.Response.StatusCode = statusCode;
			context.Response.StatusDescription = statusDescription;
		}

		public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }

		public override void SendUnknownResponseHeader(string name, string value)
		{
			if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase))
				context.Response.ContentLength64 = long.Parse(value);
			else if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
				context.Response.ContentType = value;
			else if (!string.Equals(name, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase) && !string.Equals(name, "Connection", StringComparison.OrdinalIgnoreCase) && !string.Equals(name, "Keep-Alive", StringComparison.OrdinalIgnoreCase))
				context.Response.AppendHeader(name, value);
		}

		public override void SendResponseFromMemory(byte[] data, int length) { if (length > 0) context.Response.OutputStream.Write(data, 0, length); }

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (FileStream file = File.OpenRead(filename))
			{
				if (length < 0) length = file.Length - offset;
				file.Seek(offset, SeekOrigin.Begin);
				byte[] buffer = new byte[8192];
				int read;
				while (length > 0 && (read = file.Read(buffer, 0, (int)Math.Min(buffer.Length, length))) > 0)
				{
					context.Response.OutputStream.Write(buffer, 0, read);
					length -= read;
				}
			}
		}

		public override void SendResponseFromFile(IntPtr handle, long offset, long length) { throw new NotSupportedException(); }
		public override void FlushResponse(bool finalFlush) { if (finalFlush) EndOfRequest(); }

		public override void EndOfRequest()
		{
			if (ended) return;
			ended = true;
			context.Response.Close();
		}
	}
}
