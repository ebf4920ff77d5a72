using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsyodt
{
	/// <summary>
	/// The remote run: the tests run in the web application's test servlet (160's CATRemoteOdtServlet)
	/// at the URL of the system property ODTWasURL. The proxy is started, the arguments and then the
	/// proxy's address, the ODT environment and the system properties are posted to the servlet, which
	/// prints, reads and writes files through the proxy and answers the count of failed tests; the
	/// proxy is stopped once the servlet has sent CLOSE:.
	/// </summary>
	public sealed partial class CATRemoteOdtStarter
	{
		private CATRemoteOdtStarter(string[] args, java.util.Properties iEnvironment)
		{
			_wasURL = java.lang.System.getProperty("ODTWasURL");
			CATRemoteOdtSupportProxy proxy = new CATRemoteOdtSupportProxy(iEnvironment);
			java.io.ByteArrayOutputStream message = new java.io.ByteArrayOutputStream();
			marchallArgs(args, message);
			proxy.marshall(message);
			byte[] body = (byte[])(Array)message.toByteArray();
			System.Net.HttpWebRequest http = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(_wasURL);
			http.Method = "POST";
			http.ContentType = "text/plain; charset=utf-8";
			using (System.IO.Stream output = http.GetRequestStream())
				output.Write(body, 0, body.Length);
			using (System.Net.WebResponse answer = http.GetResponse())
			using (System.IO.StreamReader reader = new System.IO.StreamReader(answer.GetResponseStream()))
				CATLocalOdtStarter._failed = int.Parse(reader.ReadToEnd().Trim());
			proxy.waitForClose();
			proxy.stop(10000);
		}
	}

	/// <summary>
	/// The proxy's server side: it listens on the first free port from _startPort to _endPort (any free
	/// port when they are not set) and serves each connection of the test server in a thread of its
	/// own: a command line, then for PRINT:&lt;type&gt; the text's length and the text, for READFILE the
	/// file name, for WRITEFILE the file name, the data's length and the data; it answers a status line
	/// (OK, NOTFOUND, ERROR), for READFILE then the file's length and bytes. CLOSE: ends the run.
	/// </summary>
	public partial class CATRemoteOdtSupportProxy
	{
		private bool _closed;

		public CATRemoteOdtSupportProxy(java.util.Properties iEnv)
		{
			_env = iEnv;
			_threads = new java.util.Vector();
			for (int port = _startPort; _serverSocket == null; port++)
			{
				try
				{
					_serverSocket = new java.net.ServerSocket(port);
				}
				catch (java.io.IOException)
				{
					if (port >= _endPort)
						throw;
				}
			}
			_port = _serverSocket.getLocalPort();
			new OdtSupportSocketManager(this).start();
		}

		/// <summary>Waits until the test server has sent CLOSE:.</summary>
		public virtual void waitForClose()
		{
			lock (this)
				while (!_closed)
					System.Threading.Monitor.Wait(this);
		}

		public virtual void processRequest(java.net.Socket iSocket)
		{
			try
			{
				java.io.InputStream input = iSocket.getInputStream();
				java.io.OutputStream output = iSocket.getOutputStream();
				string command = CATTools.readLine(input) ?? "", status = OK_STATUS;
				try
				{
					if (command.StartsWith(PRINT_CMD))
						requestPrint(new java.io.ByteArrayInputStream(readData(input)), int.Parse(command.Substring(PRINT_CMD.Length)));
					else if (command == READFILE_CMD)
					{
						java.io.File file = new java.io.File(CATTools.readLine(input));
						if (!file.exists())
							status = FILE_NOT_FOUND_STATUS;
						else
						{
							java.io.ByteArrayOutputStream data = new java.io.ByteArrayOutputStream();
							java.io.InputStream content = new java.io.FileInputStream(file);
							sbyte[] buffer = new sbyte[4096];
							for (int n; (n = content.read(buffer)) > 0; )
								data.write(buffer, 0, n);
							content.close();
							output.write(StringImpl.getBytes(OK_STATUS + "\n" + data.size() + "\n"));
							output.write(data.toByteArray());
							status = null;
						}
					}
					else if (command == WRITEFILE_CMD)
					{
						java.io.File file = new java.io.File(CATTools.readLine(input));
						if (file.getParentFile() != null)
							file.getParentFile().mkdirs();
						java.io.OutputStream content = new java.io.FileOutputStream(file);
						content.write(readData(input));
						content.close();
					}
					else if (command.StartsWith(CLOSE_CMD))
						lock (this)
						{
							_closed = true;
							System.Threading.Monitor.PulseAll(this);
						}
					else
						status = ERROR_STATUS;
				}
				catch (java.io.IOException)
				{
					status = ERROR_STATUS;
				}
				if (status != null)
					output.write(StringImpl.getBytes(status + "\n"));
				output.flush();
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println("Warning: an ODT support request failed.");
			}
			finally
			{
				iSocket.close();
			}
		}

		/// <summary>The data of a request: its length on a line, then its bytes.</summary>
		private static sbyte[] readData(java.io.InputStream iInput)
		{
			sbyte[] data = new sbyte[int.Parse(CATTools.readLine(iInput))];
			for (int n = 0, read; n < data.Length; n += read)
				if ((read = iInput.read(data, n, data.Length - n)) <= 0)
					throw new java.io.IOException("Request truncated");
			return data;
		}

		private partial class OdtSupportSocketManager
		{
			/// <summary>Accepts the test server's connections until stop() has cleared _serverSocket.</summary>
			public override void run()
			{
				java.net.ServerSocket serverSocket = _proxy._serverSocket;
				try
				{
					while (true)
					{
						java.net.Socket socket = serverSocket.accept();
						if (_proxy._serverSocket == null)
						{
							socket.close();
							return;
						}
						new OdtRequestProcessor(_proxy, socket).start();
					}
				}
				catch (java.io.IOException)
				{
				}
			}
		}
	}
}
