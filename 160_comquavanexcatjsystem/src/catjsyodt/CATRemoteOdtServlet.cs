using System;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjsystem.catjsyodt
{
	/// <summary>
	/// The test server of the ODT launcher's remote mode (076's CATRemoteOdtStarter). The POST holds the
	/// arguments (their count, then one a line), then what the launcher's proxy marshalls: ProxyHost=,
	/// ProxyPort=, the count of the ODT environment's entries and the entries, then the launcher's system
	/// properties up to the end (a line without '=' goes on with the value before it). The tests run as
	/// the local starter runs them, in a session of the environment CATEnvName (default "Default")
	/// completed by the ODT environment, with a CATRemoteOdtSupport that talks back to the proxy; the
	/// answer is the count of failed tests.
	/// </summary>
	public class CATRemoteOdtServlet : CATServlet
	{
		public override void requestPost(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			java.io.InputStream input = iRequest.getInput();
			string[] args = new string[int.Parse(CATTools.readLine(input))];
			for (int i = 0; i < args.Length; i++)
				args[i] = CATTools.readLine(input);
			string host = value(CATTools.readLine(input)), port = value(CATTools.readLine(input));
			java.util.Properties environment = new java.util.Properties(), properties = new java.util.Properties();
			for (int n = int.Parse(CATTools.readLine(input)); n > 0; n--)
				put(environment, CATTools.readLine(input), null);
			string line, key = null;
			while ((line = CATTools.readLine(input)) != null)
				key = put(properties, line, key);
			CATRemoteOdtSupport support = new CATRemoteOdtSupport(host, int.Parse(port), environment, properties);
			int failed;
			try
			{
				failed = run(args, support);
			}
			finally
			{
				CATSession.setCurrentSession(iSession);
				support.stop();
			}
			iRequest.setContentType("text/plain");
			java.io.PrintWriter writer = iRequest.getWriter();
			writer.print(failed.ToString());
			writer.flush();
		}

		private static string value(string iLine)
		{
			return iLine.Substring(iLine.IndexOf('=') + 1);
		}

		/// <summary>Puts the key=value line, or adds a line without '=' to the value of iKey; gives the key.</summary>
		private static string put(java.util.Properties iProperties, string iLine, string iKey)
		{
			int eq = iLine.IndexOf('=');
			if (eq < 0 && iKey != null)
				iProperties.put(iKey, iProperties.getProperty(iKey) + "\n" + iLine);
			else if (eq >= 0)
				iProperties.put(iKey = iLine.Substring(0, eq), iLine.Substring(eq + 1));
			return iKey;
		}

		/// <summary>Runs the tests named by the arguments (@file: a test list on the launcher's side); gives the count of failed ones.</summary>
		private static int run(string[] args, CATRemoteOdtSupport support)
		{
			CATEnvironment env = CATEnvironment.load(support.getenv("CATEnvName") ?? "Default");
			for (java.util.Enumeration e = support._env.keys(); e.hasMoreElements(); )
			{
				string key = (string)e.nextElement();
				env.setValue(key, support.getenv(key));
			}
			CATMonitorManager.addListener(support);
			CATSession session = new CATSession("ODT", env);
			CATSession.setCurrentSession(session);
			support._session = session;
			java.util.Vector tests = new java.util.Vector();
			foreach (string arg in args)
				if (arg.StartsWith("@"))
				{
					foreach (string line in CATTools.readAll(support.readFile(arg.Substring(1))).Split('\n'))
						if (line.Trim().Length > 0 && !line.Trim().StartsWith("#"))
							tests.addElement(line.Trim());
				}
				else
					tests.addElement(arg);
			int failed = runTests(support, tests);
			CATMonitorManager.removeListener(support);
			session.close();
			return failed;
		}

		/// <summary>Runs the named tests in the current session, as both the local and the remote launcher do: a test is made and
		/// its public run(CATIOdtSupport) called; a test that throws has failed. Gives the count of failed tests.</summary>
		public static int runTests(CATIOdtSupport support, java.util.Vector tests)
		{
			int failed = 0;
			for (int i = 0; i < tests.size(); i++)
			{
				string name = (string)tests.elementAt(i);
				support.printTitle("ODT " + name);
				try
				{
					object test = CATServletManager.newInstance(name);
					System.Reflection.MethodInfo method = test.GetType().GetMethod("run", new Type[] { typeof(CATIOdtSupport) });
					if (method == null)
						throw new java.lang.RuntimeException(name + " has no run(CATIOdtSupport)");
					method.Invoke(test, new object[] { support });
					support.printTrace("ODT " + name + ": OK");
				}
				catch (Exception e)
				{
					Exception cause = e is System.Reflection.TargetInvocationException ? e.InnerException : e;
					failed++;
					if (cause is java.lang.Throwable)
						support.printStack("ODT " + name + ": KO", (java.lang.Throwable)cause);
					else
						support.printTrace("ODT " + name + ": KO " + cause);
				}
			}
			support.printTrace(tests.size() + " ODT run, " + failed + " failed");
			return failed;
		}
	}

	/// <summary>
	/// The support of a test run for a remote launcher: the server-side counterpart of 076's
	/// CATLocalOdtSupport. Properties and variables are the launcher's; traces, titles and stacks are
	/// printed, and files read and written, by the launcher's CATRemoteOdtSupportProxy, one connection a
	/// request: a command line (PRINT:&lt;type&gt;, READFILE, WRITEFILE, CLOSE:), the file name, the data's
	/// length and the data; the proxy answers a status line (OK, NOTFOUND, ERROR), then a file's length
	/// and bytes.
	/// </summary>
	public class CATRemoteOdtSupport : CATIOdtSupport, CATIFileAccess, CATIMonitorListener
	{
		private string _host;
		private int _port;
		internal java.util.Properties _env;
		private java.util.Properties _properties;
		internal CATSession _session;

		public CATRemoteOdtSupport(string iHost, int iPort, java.util.Properties iEnv, java.util.Properties iProperties)
		{
			_host = iHost;
			_port = iPort;
			_env = iEnv;
			_properties = iProperties;
		}

		public virtual int getMode()
		{
			return 2;
		}

		public virtual string getOdtName()
		{
			return getProperty("ODT_LOG_NAME");
		}

		public virtual string getProperty(string iName)
		{
			return _properties.getProperty(iName);
		}

		public virtual string getenv(string iVarName)
		{
			return _env.getProperty(iVarName);
		}

		public virtual string getFileSeparator()
		{
			return getProperty("file.separator");
		}

		public virtual CATSession getSession()
		{
			return _session;
		}

		public virtual void printTrace(string iMessage)
		{
			send("PRINT:0", null, iMessage);
		}

		public virtual void printTitle(string iMessage)
		{
			send("PRINT:1", null, iMessage);
		}

		public virtual void printStack(string iMessage, java.lang.Throwable iThrow)
		{
			send("PRINT:2", null, (iMessage ?? iThrow.getMessage()) + "\n_STACK_\n" + CATTools.getStack(iThrow));
		}

		public virtual void activateTrace(string iTraceName)
		{
			if (!CATMonitorManager.@get(iTraceName).isTracing(1))
				CATMonitorManager.activateTrace(iTraceName, true);
		}

		/// <summary>The traces of the activated monitors go to the launcher.</summary>
		public virtual void writeToClient(string message)
		{
			printTrace(message);
		}

		/// <summary>Tells the proxy that the run is over.</summary>
		public virtual void stop()
		{
			send("CLOSE:", null, null);
		}

		public virtual java.io.InputStream readFile(string iFileName)
		{
			return new java.io.ByteArrayInputStream(send("READFILE", iFileName, null));
		}

		public virtual java.io.OutputStream writeFile(string iFileName)
		{
			return new RemoteFile(this, iFileName);
		}

		public virtual java.io.InputStream readOdtInFile(string iFileName)
		{
			string path = odtPath("ADL_ODT_IN", "input", iFileName);
			return path == null ? null : readFile(path);
		}

		public virtual java.io.OutputStream writeOdtOutFile(string iFileName)
		{
			string path = odtPath("ADL_ODT_OUT", "output", iFileName);
			return path == null ? null : writeFile(path);
		}

		public virtual java.io.InputStream readOdtTmpFile(string iFileName)
		{
			string path = odtPath("ADL_ODT_TMP", "temporary", iFileName);
			return path == null ? null : readFile(path);
		}

		public virtual java.io.OutputStream writeOdtTmpFile(string iFileName)
		{
			string path = odtPath("ADL_ODT_TMP", "temporary", iFileName);
			return path == null ? null : writeFile(path);
		}

		private string odtPath(string iVariable, string iKind, string iFileName)
		{
			string value = getProperty(iVariable);
			if (value == null)
				printTrace("Error: env. var. '" + iVariable + "' missing. Use java parameter " + iVariable + "=[" + iKind + " Adele directory]");
			return value == null ? null : value + getFileSeparator() + iFileName;
		}

		private sbyte[] send(string iCommand, string iFileName, object iData)
		{
			java.net.Socket socket = new java.net.Socket(_host, _port);
			try
			{
				sbyte[] data = iData as sbyte[] ?? (iData == null ? null : com.ms.vjsharp.lang.StringImpl.getBytes((string)iData));
				java.io.OutputStream output = socket.getOutputStream();
				output.write(com.ms.vjsharp.lang.StringImpl.getBytes(iCommand + "\n" + (iFileName == null ? "" : iFileName + "\n") + (data == null ? "" : data.Length + "\n")));
				if (data != null)
					output.write(data);
				output.flush();
				java.io.InputStream input = socket.getInputStream();
				string status = CATTools.readLine(input);
				if (status == "NOTFOUND")
					throw new java.io.FileNotFoundException(iFileName);
				if (status != "OK")
					throw new java.io.IOException(iCommand + " " + (iFileName ?? "") + ": " + status);
				if (iCommand != "READFILE")
					return null;
				sbyte[] answer = new sbyte[int.Parse(CATTools.readLine(input))];
				for (int n = 0, read; n < answer.Length; n += read)
					if ((read = input.read(answer, n, answer.Length - n)) <= 0)
						throw new java.io.IOException("READFILE " + iFileName + ": truncated");
				return answer;
			}
			finally
			{
				socket.close();
			}
		}

		/// <summary>A file written on the launcher's side when it is closed.</summary>
		private class RemoteFile : java.io.ByteArrayOutputStream
		{
			private CATRemoteOdtSupport _support;
			private string _name;

			public RemoteFile(CATRemoteOdtSupport iSupport, string iName)
			{
				_support = iSupport;
				_name = iName;
			}

			public override void close()
			{
				_support.send("WRITEFILE", _name, toByteArray());
			}
		}
	}
}
