using System;
using System.Reflection;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// Knows the servlets declared by the descriptors &lt;CATInstallPath&gt;/resources/servlet/&lt;name&gt;.XMLServlet
	/// (attribute Class: the servlet's type; Assembly: the assembly file that holds it, when not loaded
	/// yet), makes each on its first request, initialises it with the environment and hands it each
	/// request with the caller's session, which is the thread's current session meanwhile.
	/// </summary>
	public partial class CATServletManager
	{
		public const string SUBDIR = "resources/servlet";
		public const string EXTENSION = ".XMLServlet";
		public const string SUFFIX = ".catservlet";

		private static string _rootURI = "";

		private CATEnvironment _env;
		private CATSessionManager _sessions;
		private java.util.Hashtable _descriptors = new java.util.Hashtable();
		private java.util.Hashtable _servlets = new java.util.Hashtable();

		public CATServletManager(CATEnvironment iEnv, CATSessionManager iSessions)
		{
			_env = iEnv;
			_sessions = iSessions;
			string install = iEnv.getValue("CATInstallPath", null);
			foreach (string name in CATUtilities.searchFileNames(install, SUBDIR, EXTENSION))
			{
				CATXMLNode node = CATXMLNode.createNode(CATUtilities.searchFile(install, SUBDIR + "/" + name + EXTENSION));
				if (node != null && node.getAttr("Class", null) != null)
					_descriptors.put(name, node);
				else
					java.lang.System.err.println("CATServletManager: invalid servlet descriptor " + name + EXTENSION);
			}
		}

		public virtual CATEnvironment getEnv()
		{
			return _env;
		}

		public virtual CATSessionManager getSessionManager()
		{
			return _sessions;
		}

		public virtual bool isDeclared(string iName)
		{
			return _descriptors.get(iName) != null;
		}

		/// <summary>The servlet iName, made and initialised on first use; null if no descriptor declares it.</summary>
		public virtual CATServlet getServlet(string iName)
		{
			lock (_servlets)
			{
				CATServlet servlet = (CATServlet)_servlets.get(iName);
				CATXMLNode node = (CATXMLNode)_descriptors.get(iName);
				if (servlet != null || node == null)
					return servlet;
				string assembly = node.getAttr("Assembly", null);
				if (assembly != null)
					Assembly.LoadFrom(System.IO.Path.Combine(AppDomain.CurrentDomain.RelativeSearchPath ?? AppDomain.CurrentDomain.BaseDirectory, assembly));
				servlet = (CATServlet)newInstance(node.getAttr("Class", null));
				servlet.setName(iName);
				servlet._manager = this;
				servlet.init(_env);
				_servlets.put(iName, servlet);
				return servlet;
			}
		}

		/// <summary>Runs the request on servlet iName; false if no such servlet is declared.</summary>
		public virtual bool processRequest(string iName, string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			CATServlet servlet = getServlet(iName);
			if (servlet == null)
				return false;
			CATSession.setCurrentSession(iSession);
			try
			{
				servlet.request(iPathInfo, iSession, iRequest);
			}
			finally
			{
				iSession.endRequest();
				if (_sessions != null && iSession.isActive())
					_sessions.store(iSession);
			}
			return true;
		}

		/// <summary>Makes an object of the type named in Java or .NET form, looked for in every loaded assembly.</summary>
		public static object newInstance(string iClassName)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(iClassName, false);
				if (t != null)
					return Activator.CreateInstance(t);
			}
			// an assembly-qualified name loads its assembly (beside the program, or on MONO_PATH)
			Type qualified = Type.GetType(iClassName, false);
			if (qualified != null)
				return Activator.CreateInstance(qualified);
			throw new CATServerNotFoundException("No class " + iClassName);
		}

		public static void setRootURI(string iRootURI)
		{
			_rootURI = iRootURI.TrimEnd('/');
		}

		/// <summary>The URI of servlet iName in the web application; with no name, the application's root (ending in '/').</summary>
		public static string getURI(CATSession iSession, string iName)
		{
			return _rootURI + "/" + (string.IsNullOrEmpty(iName) ? "" : iName + SUFFIX);
		}

		/// <summary>True when the URL (scheme://host[:port]) names this machine.</summary>
		public static bool isHostAlias(string iURL)
		{
			try
			{
				string host = new Uri(iURL).Host;
				if (host == "localhost" || host == "127.0.0.1" || string.Equals(host, System.Net.Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
					return true;
				foreach (System.Net.IPAddress a in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
					if (a.ToString() == host)
						return true;
			}
			catch (Exception)
			{
			}
			return false;
		}
	}
}
