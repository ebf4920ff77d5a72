/*
 * Provides the base server type and the manager that builds one server per environment and name.
 * The base type has a DOWN/UP state and overridable init, destroy and ODT hooks. On a cache miss,
 * getServer finds the .XMLServer descriptor under CATInstallPath, reads its Class attribute and
 * creates the instance. It then calls init with the environment, marks the server UP and caches
 * it. A missing file or a missing Class attribute raises CATServerNotFoundException.
 */
using System;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsyodt;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A server of the framework: one instance an environment, made by CATServerManager from the
	/// descriptor &lt;CATInstallPath&gt;/resources/servers/&lt;name&gt;.XMLServer (attribute Class) and
	/// initialised with the environment. Servers that prepare tests also answer the ODT calls.
	/// </summary>
	public partial class CATServer
	{
		public const int CATSERVER_DOWN = 0;
		public const int CATSERVER_UP = 1;

		/// <summary>
		/// Starts DOWN; CATServerManager sets it to UP only after init returns.
		/// </summary>
		private int _state = CATSERVER_DOWN;

		public virtual void init(CATEnvironment iEnv)
		{
		}

		public virtual void destroy()
		{
		}

		public virtual int getState()
		{
			return _state;
		}

		public virtual void setState(int iState)
		{
			_state = iState;
		}

		public virtual void initOdt(string iName, CATIOdtSupport iSupport)
		{
		}

		public virtual string[] getInitServiceNames()
		{
			return new string[0];
		}

		public virtual string getInitServiceDescription(string iName)
		{
			return null;
		}

		public virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}

	public class CATServerNotFoundException : java.lang.RuntimeException
	{
		public CATServerNotFoundException(string iMessage) : base(iMessage)
		{
		}
	}

	public sealed class CATServerManager
	{
		public const string SUBDIR = "resources/servers";
		public const string EXTENSION = ".XMLServer";

		private static java.util.Hashtable _servers = new java.util.Hashtable();

		/// <summary>The server iName of the environment, made and initialised on first use.</summary>
		public static CATServer getServer(CATEnvironment iEnv, string iName)
		{
			// Servers are cached per environment name and server name, so environment A with
			// CATAsyncCallback gives the key A|CATAsyncCallback. The lock makes creation happen
			// once per key.
			string key = iEnv.getName() + "|" + iName;
			lock (_servers)
			{
				CATServer server = (CATServer)_servers.get(key);
				if (server != null)
					return server;
				java.io.File file = CATUtilities.searchFile(iEnv.getValue("CATInstallPath", null), SUBDIR + "/" + iName + EXTENSION);
				CATXMLNode node = file == null ? null : CATXMLNode.createNode(file);
				string className = node == null ? null : node.getAttr("Class", null);
				if (className == null)
					throw new CATServerNotFoundException("No server " + iName + " (" + SUBDIR + "/" + iName + EXTENSION + ")");
				string assembly = node.getAttr("Assembly", null);
				// An optional Assembly attribute loads that assembly before the class is
				// instantiated. It is looked up in the app's relative search path, or else in its
				// base directory.
				if (assembly != null)
					System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(AppDomain.CurrentDomain.RelativeSearchPath ?? AppDomain.CurrentDomain.BaseDirectory, assembly));
				server = (CATServer)CATServletManager.newInstance(className);
				// If init throws, nothing is cached, so the next call for this key tries again.
				server.init(iEnv);
				server.setState(CATServer.CATSERVER_UP);
				_servers.put(key, server);
				return server;
			}
		}
	}
}
