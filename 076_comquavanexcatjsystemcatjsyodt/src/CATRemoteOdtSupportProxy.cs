/*
 * Serves an ODT support proxy over a local server socket. The proxy advertises its host, port and
 * environment through marshall, and each incoming connection is handled by an OdtRequestProcessor
 * thread that registers itself in _threads while it runs. The string constants define the command
 * words, print types and status replies of the exchange. requestPrint writes trace, title or stack
 * messages read from a connection to the console, and stop closes the server socket and waits for
 * the registered request threads.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System.Runtime.CompilerServices;
namespace com.quavanex.catjsystem.catjsyodt
{
	public partial class CATRemoteOdtSupportProxy
	{
		public const string HOST_PARAM = "ProxyHost";

		public const string PORT_PARAM = "ProxyPort";

		public const string CLOSE_CMD = "CLOSE:";

		public const string PRINT_CMD = "PRINT:";

		public const string READFILE_CMD = "READFILE";

		public const string WRITEFILE_CMD = "WRITEFILE";

		public const string REDIRECT_CMD = "REDIRECT";

		public const string STACK_TAG = "_STACK_";

		/// <summary>
		/// The three print types match the case labels 0, 1 and 2 in requestPrint.
		/// </summary>
		public const int TRACE_TYPE = 0;

		public const int TITLE_TYPE = 1;

		public const int STACK_TYPE = 2;

		public const string OK_STATUS = "OK";

		public const string FILE_NOT_FOUND_STATUS = "NOTFOUND";

		public const string ERROR_STATUS = "ERROR";

		private string adlIn;

		private string adlOut;

		[JavaFlags(4)]
		public java.net.ServerSocket _serverSocket;

		private static int _startPort;

		private static int _endPort;

		private int _port;

		/// <summary>
		/// Request threads currently running; each OdtRequestProcessor adds itself at the start of
		/// run and removes itself at the end.
		/// </summary>
		private java.util.Vector _threads;

		private java.util.Properties _env;

		public virtual void stop(long iTimeout)
		{
			try
			{
				java.net.ServerSocket serverSocket = _serverSocket;
				// The field is cleared first while the saved reference stays open until last,
				// because closing the listening socket before the loopback connection below would
				// make that connection fail.
				_serverSocket = null;
				// Connects to the proxy's own port on localhost and sends CLOSE:, so whatever is
				// accepting on that port receives one connection carrying the close command.
				java.net.Socket socket = new java.net.Socket("localhost", _port);
				socket.getOutputStream().write(StringImpl.getBytes("CLOSE:"));
				socket.getOutputStream().flush();
				socket.close();
				serverSocket.close();
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println("Warning: could not stop ServerSocket.");
			}
			// Iterates a copy because finishing threads remove themselves from _threads through
			// stopThread while the joins are running.
			java.util.Vector threads = (java.util.Vector)_threads.MemberwiseClone();
			for (int i = 0; i < threads.size(); i++)
			{
				java.lang.Thread thread = (java.lang.Thread)threads.elementAt(i);
				try
				{
					// Each thread gets up to iTimeout milliseconds, so the total wait can reach
					// the thread count times iTimeout; a timeout of 0 waits without limit, as
					// Thread.join defines.
					thread.join(iTimeout);
					if (thread.isAlive())
					{
						java.lang.System.@out.println("Warning: a socket is still open.");
					}
				}
				catch (java.lang.InterruptedException ex)
				{
					java.lang.System.@out.println("Warning: InterruptedException while waiting for thread.");
					ex.printStackTrace();
				}
			}
		}

		public virtual void startThread(java.lang.Thread iThread)
		{
			_threads.addElement(iThread);
		}

		public virtual void stopThread(java.lang.Thread iThread)
		{
			_threads.removeElement(iThread);
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void marshall(java.io.OutputStream iOutput)
		{
			// Bytes 61 and 10 are '=' and '\n', so the output is key=value lines: ProxyHost, then
			// ProxyPort, then a line holding the environment entry count.
			iOutput.write(StringImpl.getBytes("ProxyHost"));
			iOutput.write(61);
			iOutput.write(StringImpl.getBytes(getHost()));
			iOutput.write(10);
			iOutput.write(StringImpl.getBytes("ProxyPort"));
			iOutput.write(61);
			iOutput.write(StringImpl.getBytes(StringImpl.valueOf(getPort())));
			iOutput.write(10);
			iOutput.write(StringImpl.getBytes(StringImpl.valueOf(_env.size())));
			iOutput.write(10);
			java.util.Enumeration envKeys = _env.keys();
			while (envKeys.hasMoreElements())
			{
				string key = (string)envKeys.nextElement();
				string value = _env.getProperty(key);
				// Null values are written as empty strings so each environment line keeps the
				// key=value form.
				if (value == null)
				{
					value = "";
				}
				iOutput.write(StringImpl.getBytes(key));
				iOutput.write(61);
				iOutput.write(StringImpl.getBytes(value));
				iOutput.write(10);
			}
			// All JVM system properties follow with no count line before them; with environment
			// {A=1} and port 5000 the stream begins "ProxyHost=<host>\nProxyPort=5000\n1\nA=1\n",
			// followed by the properties.
			java.util.Enumeration propertyNames = java.lang.System.getProperties().keys();
			while (propertyNames.hasMoreElements())
			{
				string propertyName = (string)propertyNames.nextElement();
				string property = java.lang.System.getProperty(propertyName);
				if (property != null)
				{
					iOutput.write(StringImpl.getBytes(propertyName));
					iOutput.write(61);
					iOutput.write(StringImpl.getBytes(property));
					iOutput.write(10);
				}
			}
		}

		public virtual string getHost()
		{
			string host = "localhost";
			try
			{
				// Falls back to "localhost", with a warning, when the local host name cannot be
				// resolved.
				host = java.net.InetAddress.getLocalHost().getHostName();
			}
			catch (java.net.UnknownHostException)
			{
				java.lang.System.@out.println("Warning: could not resolve local hostname.");
			}
			return host;
		}

		public virtual int getPort()
		{
			return _port;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private void requestPrint(java.io.InputStream iInput, int iType)
		{
			// Locking System.out keeps messages printed by concurrent request threads from
			// interleaving.
			lock (java.lang.System.@out)
			{
				// Any type other than 0, 1 or 2 prints nothing and leaves the input unread.
				switch (iType)
				{
				case 0:
					// Type 0: the rest of the input is printed as one trace line.
					CATTools.printLine(CATTools.readAll(iInput));
					break;
				case 1:
					java.lang.System.@out.println("");
					CATTools.printFramed(CATTools.readAll(iInput), true, true);
					break;
				case 2:
					java.lang.System.@out.println("");
					// Type 2: lines up to a line equal to _STACK_ (or end of input) are joined
					// with '\n' into the framed message, and everything after is printed unframed
					// as the stack; "Boom\ncause\n_STACK_\nat x" gives message "Boom\ncause" and
					// stack "at x".
					string line = CATTools.readLine(iInput);
					java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(line);
					while ((line = CATTools.readLine(iInput)) != null && !StringImpl.equals(line, "_STACK_"))
					{
						stringBuffer.append('\n');
						stringBuffer.append(line);
					}
					CATTools.printFramed(stringBuffer.ToString(), true, true);
					CATTools.printFramed(CATTools.readAll(iInput), false, false);
					break;
				}
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaFlags(34)]
		[InnerAttribute]
		private partial class OdtSupportSocketManager : java.lang.Thread
		{
			private CATRemoteOdtSupportProxy _proxy;

			[JavaFlags(2)]
			public OdtSupportSocketManager(CATRemoteOdtSupportProxy iProxy)
			{
				_proxy = iProxy;
				ObjectImpl.getClass(iProxy);
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		[JavaFlags(34)]
		[InnerAttribute]
		private class OdtRequestProcessor : java.lang.Thread
		{
			private java.net.Socket _socket;

			private CATRemoteOdtSupportProxy _proxy;

			public OdtRequestProcessor(CATRemoteOdtSupportProxy iProxy, java.net.Socket iSocket)
			{
				_proxy = iProxy;
				ObjectImpl.getClass(iProxy);
				_socket = iSocket;
			}

			public override void run()
			{
				// Registration happens inside run, so stop only waits for processors that have
				// already begun running.
				_proxy.startThread(this);
				_proxy.processRequest(_socket);
				_proxy.stopThread(this);
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
	}
}
