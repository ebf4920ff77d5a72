/*
 * Builds and owns the pool of connections to remote application servers and relays servlet
 * requests over them. A lazily created singleton either sets up a fixed simulation host or reads
 * ServerPool.xml into Servers, then sizes the pool and applies each host's application limits.
 * sendAndReceive builds an SSOKey, borrows a connection from the pool, streams the request out and
 * the reply back, then returns or deletes the connection. The nested Factory is what the pool uses
 * to open new connections, picking a host from Servers. The _user and _password fields come from
 * the last configured host and switch both key building and host selection between configured and
 * per-application credentials.
 */
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.util;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
	public partial class RemoteConnectionManager
	{
		/// <summary>
		/// Created on the first call, which runs the configuration work in the constructor, and
		/// reused afterwards.
		/// </summary>
		public static RemoteConnectionManager getInstance()
		{
			if (RemoteConnectionManager.instance == null)
			{
				RemoteConnectionManager.instance = new RemoteConnectionManager();
			}
			return RemoteConnectionManager.instance;
		}

		private RemoteConnectionManager()
		{
			// Simulation mode is selected when the system property equals true, ignoring case. It
			// uses one localhost host, a pool size of one and fixed credentials, so no
			// configuration file is read.
			if (StringImpl.equalsIgnoreCase("true", java.lang.System.getProperty("CATJWS_SIMULATION_SERVER")))
			{
				string servName;
				if (StringImpl.equalsIgnoreCase("true", java.lang.System.getProperty("com.quavanex.catjwsinfratst.catmainserverlight")))
				{
					servName = "CppServer2";
					RemoteConnectionManager._trace.println("Using CATMainServerLight based server");
				}
				else
				{
					servName = "CppServer1";
					RemoteConnectionManager._trace.println("Using CATInteractiveApplication based server");
				}
				this._pool = new RemoteConnectionPool();
				this._pool.init(new RemoteConnectionManager.Factory(this), 1);
				this._pool.setAppliParameters(servName, 1000000, 3);
				this._user = "lambda";
				this._password = "beta";
				RemoteHost remoteHost = new RemoteHost("localhost", 4004, 1, null, null, servName, null, "lambda", "beta", 1000000, 3);
				Vector vector = new Vector();
				vector.addElement(remoteHost);
				this._servers = new RemoteConnectionManager.Servers(vector, 1);
			}
			else
			{
				// A FileNotFoundException is only printed, and the instance then keeps _servers
				// and _pool as null.
				File configFile = this.getServerManagerConfig();
				try
				{
					FileReader reader = new FileReader(configFile);
					XmlElement xmlElement = (XmlElement)XmlElement.xmlApplication.readXmlStream(reader);
					this._servers = RemoteConnectionManager.Servers.fromXML(xmlElement);
					if (RemoteConnectionManager._trace.isActivated())
					{
						RemoteConnectionManager._trace.println(new StringBuffer().append("poolSize ").append(this._servers.getPoolSize()).ToString());
					}
					string hostName = "";
					CATSession currentSession = CATSession.getCurrentSession();
					if (currentSession != null)
					{
						string httpServer = (string)currentSession.getProperty("HTTP.Server");
						StringTokenizer tokenizer = new StringTokenizer(httpServer, "/");
						if (StringImpl.length(httpServer) > 0)
						{
							while (tokenizer.hasMoreTokens())
							{
								hostName = tokenizer.nextToken();
							}
							int colon = StringImpl.indexOf(hostName, ":");
							if (colon >= 0 && colon < StringImpl.length(hostName))
							{
								hostName = StringImpl.substring(hostName, 0, colon);
							}
						}
					}
					this._pool = new RemoteConnectionPool();
					if (StringImpl.length(hostName) > 0)
					{
						this._pool.init(new RemoteConnectionManager.Factory(this), hostName, this._servers.getPoolSize());
					}
					else
					{
						this._pool.init(new RemoteConnectionManager.Factory(this), this._servers.getPoolSize());
					}
					// Each host overwrites _user and _password, so the last host's credentials are
					// the ones sendAndReceive and the factory later use, while setAppliParameters
					// is applied for every host.
					Enumeration children = this._servers.getChildren();
					while (children.hasMoreElements())
					{
						RemoteHost host = (RemoteHost)children.nextElement();
						this._user = host.getUser();
						this._password = host.getPassword();
						string application = host.getApplication();
						int timeOut = host.getTimeOut();
						int maxAttempts = host.getMaxAttempts();
						this._pool.setAppliParameters(application, timeOut, maxAttempts);
						if (RemoteConnectionManager._trace.isActivated())
						{
							RemoteConnectionManager._trace.println(host.ToString());
						}
					}
				}
				catch (FileNotFoundException ex)
				{
					ex.printStackTrace();
				}
			}
		}

		/// <summary>
		/// Tries resources/server/ServerPool.xml under each semicolon-separated entry of
		/// CATInstallPath, in order. It returns the first file that exists and is readable, or null
		/// when none does or there is no current environment.
		/// </summary>
		private File getServerManagerConfig()
		{
			File configFile = null;
			CATEnvironment currentEnvironment = CATServiceUtilities.getInstance().getCurrentEnvironment();
			if (currentEnvironment != null)
			{
				string installPath = currentEnvironment.getValue("CATInstallPath", null);
				StringTokenizer tokenizer = new StringTokenizer(installPath, ";");
				while (tokenizer.hasMoreTokens())
				{
					File candidate = new File(tokenizer.nextToken(), new StringBuffer().append(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("resources").append(File.separator).ToString()).append("server").ToString()).append(File.separator).ToString()).append("ServerPool.xml").ToString());
					if (RemoteConnectionManager._trace.isActivated())
					{
						RemoteConnectionManager._trace.println(new StringBuffer().append("Reading: ").append(candidate.getAbsolutePath()).ToString());
					}
					if (candidate.exists() && candidate.canRead())
					{
						configFile = candidate;
						break;
					}
				}
			}
			if (RemoteConnectionManager._trace.isActivated())
			{
				if (configFile != null)
				{
					RemoteConnectionManager._trace.println(new StringBuffer().append("Loaded: ").append(configFile.getAbsolutePath()).ToString());
				}
				else
				{
					RemoteConnectionManager._trace.println("Unable to find ServerPool.xml file");
				}
			}
			return configFile;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void sendAndReceive(ServiceDescriptor iDescriptor, CATServletRequest iRequest)
		{
			string cppApplication = iDescriptor.getCppApplication();
			string instance = "";
			string authenticationCredential = SSOUtilities.getAuthenticationCredential();
			string httpSession = null;
			CATSession currentSession = CATSession.getCurrentSession();
			if (currentSession != null)
			{
				httpSession = (string)currentSession.getProperty("HTTP.Session");
			}
			// A null application is replaced by a fixed placeholder name so the key and host
			// matching still have a value.
			if (cppApplication == null)
			{
				cppApplication = "UNDEFINED_APPLI";
			}
			// With configured credentials, the key uses them and an empty instance. Otherwise the
			// instance, user and password come from SSOUtilities for the application, and a
			// missing instance name raises a RuntimeException.
			SSOKey ssoKey;
			if (this._user != null && this._password != null)
			{
				ssoKey = new SSOKey(cppApplication, instance, this._user, this._password, authenticationCredential, httpSession);
			}
			else
			{
				object[] credentials = SSOUtilities.getCredentialsForApplication(cppApplication, instance);
				if (instance == null || StringImpl.length(instance) == 0)
				{
					instance = SSOUtilities.getInstanceName(credentials);
				}
				if (instance == null)
				{
					throw new RuntimeException("No Application Instance available");
				}
				string user = SSOUtilities.getValue(credentials, "User");
				string password = SSOUtilities.getValue(credentials, "Password");
				ssoKey = new SSOKey(cppApplication, instance, user, password, authenticationCredential, httpSession);
			}
			if (RemoteConnectionManager._trace.isActivated())
			{
				RemoteConnectionManager._trace.println(new StringBuffer().append("Getting connection for ").append(ssoKey).ToString());
			}
			// A null connection from the pool ends the call with a RuntimeException before any
			// data is sent.
			IRemoteConnection remoteConnection = this._pool.getRemoteConnection(ssoKey);
			if (remoteConnection == null)
			{
				if (RemoteConnectionManager._trace.isActivated())
				{
					RemoteConnectionManager._trace.println("no remote connection established");
				}
				throw new RuntimeException("No remote server available");
			}
			// Only the first key given to a connection is kept, so this has no effect on a reused
			// connection.
			remoteConnection.setSSOKey(ssoKey);
			try
			{
				if (RemoteConnectionManager._trace.isActivated())
				{
					RemoteConnectionManager._trace.println("new remote connection established");
					RemoteConnectionManager._trace.println("getting the input Stream");
				}
				InputStream inputStream = remoteConnection.getInputStream();
				if (RemoteConnectionManager._trace.isActivated())
				{
					RemoteConnectionManager._trace.println("getting the output Stream");
				}
				OutputStream ouputStream = remoteConnection.getOuputStream();
				// The request starts with one marker byte, then a line of content type, URI and
				// service id, separated by '!' and ended by a newline.
				ouputStream.write(82);
				StringBuffer stringBuffer = new StringBuffer();
				stringBuffer.append(iRequest.getContentType()).append('!');
				stringBuffer.append(iRequest.getRequestURI()).append('!');
				stringBuffer.append(iDescriptor.getId()).append('\n');
				if (RemoteConnectionManager._trace.isActivated())
				{
					RemoteConnectionManager._trace.println(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("controls ").append(remoteConnection.getName()).ToString()).append(" ").ToString()).append(stringBuffer).ToString());
				}
				ouputStream.write(StringImpl.getBytes(stringBuffer.ToString()));
				InputStream input = iRequest.getInput();
				CATChunkedOutputStream chunkedOutputStream = new CATChunkedOutputStream(ouputStream);
				sbyte[] buffer = new sbyte[1024];
				if (RemoteConnectionManager._trace.isActivated())
				{
					RemoteConnectionManager._trace.println("Sending data to server...");
				}
				// The request body is copied in blocks of up to 1024 bytes into the chunked stream
				// until read returns zero or less. endOfStream is then called to close off the
				// chunked body.
				while (true)
				{
					int count = input.read(buffer);
					if (count <= 0)
					{
						break;
					}
					chunkedOutputStream.write(buffer, 0, count);
				}
				chunkedOutputStream.endOfStream();
				if (RemoteConnectionManager._trace.isActivated())
				{
					RemoteConnectionManager._trace.println("... done");
				}
				StringBuffer statusLine = new StringBuffer();
				int ch;
				// The reply header line is "status!contentType[!header...]" ended by '\n'. A
				// missing status or type token throws a runtime exception, and the handler below
				// deletes the connection before passing it on.
				while ((ch = inputStream.read()) != -1 && ch != '\n')
				{
					statusLine.append((char)ch);
				}
				StringTokenizer tokenizer = new StringTokenizer(statusLine.ToString(), "!");
				int status = Integer.parseInt(tokenizer.nextToken());
				string contentType = tokenizer.nextToken();
				if (RemoteConnectionManager._trace.isActivated())
				{
					RemoteConnectionManager._trace.println(new StringBuffer().append(new StringBuffer().append(new StringBuffer().append("Status ").append(status).ToString()).append(" contentType ").ToString()).append(contentType).ToString());
				}
				iRequest.setContentType(contentType);
				// A non-200 status is reported through sendError, but the reply body is still read
				// and copied below.
				if (status != 200)
				{
					iRequest.sendError(status);
				}
				// The remaining tokens are headers. A case-insensitive connection: close stops the
				// scan, and the connection is then deleted instead of being returned to the pool.
				bool keepAlive = true;
				while (tokenizer.hasMoreTokens())
				{
					string header = tokenizer.nextToken();
					if (RemoteConnectionManager._trace.isActivated())
					{
						RemoteConnectionManager._trace.println(new StringBuffer().append("header received ").append(header).ToString());
					}
					if (StringImpl.equalsIgnoreCase(header, "connection: close"))
					{
						keepAlive = false;
						break;
					}
				}
				OutputStream output = iRequest.getOutput();
				CATChunkedInputStream chunkedInputStream = new CATChunkedInputStream(inputStream);
				if (RemoteConnectionManager._trace.isActivated())
				{
					RemoteConnectionManager._trace.println("Sending data to client...");
				}
				// The chunked reply is copied until its read returns zero or less, and only after
				// that is the connection returned or deleted.
				while (true)
				{
					int count = chunkedInputStream.read(buffer);
					if (count <= 0)
					{
						break;
					}
					output.write(buffer, 0, count);
				}
				if (RemoteConnectionManager._trace.isActivated())
				{
					RemoteConnectionManager._trace.println("... done");
				}
				if (keepAlive)
				{
					this._pool.putRemoteConnection(ssoKey, remoteConnection);
				}
				else
				{
					this._pool.deleteRemoteConnection(ssoKey, remoteConnection);
				}
			}
			catch (IOException ex)
			{
				// An I/O failure deletes the connection and is not rethrown, so the caller sees a
				// normal return with whatever was already written to the client.
				if (RemoteConnectionManager._trace.isActivated())
				{
					RemoteConnectionManager._trace.printStackTrace(ex);
					RemoteConnectionManager._trace.println(new StringBuffer().append("deleting ").append(remoteConnection.getName()).ToString());
				}
				this._pool.deleteRemoteConnection(ssoKey, remoteConnection);
			}
			catch (RuntimeException)
			{
				this._pool.deleteRemoteConnection(ssoKey, remoteConnection);
				throw;
			}
		}

		/// <summary>
		/// Passes the server name straight to the pool, so the pool must already exist.
		/// </summary>
		public virtual void setHostServer(string servName)
		{
			this._pool.setHostServer(servName);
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

		private static CATTrace _trace;

		private const string httpServ = "HTTP.Server";

		private const string httpSess = "HTTP.Session";

		private static RemoteConnectionManager instance;

		private RemoteConnectionManager.Servers _servers;

		/// <summary>
		/// Public so that RemoteConnection.close can delete connections from this same pool.
		/// </summary>
		[JavaFlags(4)]
		public RemoteConnectionPool _pool;

		private string _user;

		private string _password;

		/// <summary>
		/// Creates connections for the pool by choosing a host from the manager's Servers.
		/// </summary>
		[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsicppdispatcher/IRemoteConnectionFactory;")]
		[JavaFlags(33)]
		[InnerAttribute]
		public class Factory : IRemoteConnectionFactory
		{
			/// <summary>
			/// Scans every host without stopping, so the last qualifying host wins. A host
			/// qualifies while its current instance count is at most its maximum, since the test is
			/// less than max plus one: with a maximum of 2, counts 0, 1 and 2 pass and 3 fails.
			/// With configured credentials any such host qualifies; otherwise its application and
			/// instance must equal the key's. Returns null when no host qualifies or authentication
			/// fails.
			/// </summary>
			public virtual IRemoteConnection createRemoteConnection(SSOKey key)
			{
				RemoteHost remoteHost = null;
				Enumeration children = this._manager._servers.getChildren();
				while (children.hasMoreElements())
				{
					RemoteHost candidate = (RemoteHost)children.nextElement();
					int currentInstances = candidate.getCurrentInstances();
					if (currentInstances < candidate.getMaxInstances() + 1 && (this._manager._user != null || (StringImpl.equals(candidate.getApplication(), key.getApplication()) && StringImpl.equals(candidate.getApplicationInstance(), key.getInstance()))))
					{
						remoteHost = candidate;
					}
				}
				IRemoteConnection remoteConnection = null;
				if (remoteHost != null)
				{
					// Without configured credentials the chosen host takes this key's credentials
					// before authenticating; configured hosts keep their own.
					if (this._manager._user == null)
					{
						remoteHost.setUser(key.getUser());
						remoteHost.setPassword(key.getPassword());
					}
					remoteConnection = new RemoteConnection();
					if (!remoteConnection.mapHost(remoteHost))
					{
						remoteConnection = null;
					}
				}
				return remoteConnection;
			}

			public Factory(RemoteConnectionManager manager)
			{
				this._manager = manager;
				ObjectImpl.getClass(manager);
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

			private RemoteConnectionManager _manager;
		}

		[JavaFlags(41)]
		public partial class Servers
		{
			/// <summary>
			/// The defaults set first are immediately replaced by the arguments, and the caller's
			/// vector is kept by reference, so later changes to it show up in getChildren.
			/// </summary>
			public Servers(Vector hosts, int poolSize)
			{
				this._hosts = new Vector();
				this._poolSize = 5;
				this._hosts = hosts;
				this._poolSize = poolSize;
			}

			/// <summary>
			/// The enumeration walks the stored vector itself rather than a snapshot.
			/// </summary>
			public virtual Enumeration getChildren()
			{
				return this._hosts.elements();
			}

			public virtual int getPoolSize()
			{
				return this._poolSize;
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

			private Vector _hosts;

			private int _poolSize;
		}
	}
}
