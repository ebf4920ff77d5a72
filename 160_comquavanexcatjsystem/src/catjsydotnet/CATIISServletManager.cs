using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.SessionState;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem.catjsydotnet
{
	/// <summary>
	/// The ASP.NET side of the servlet manager, made by 002's IISHandler for every *.catservlet
	/// request: &lt;name&gt;.catservlet/&lt;path info&gt; goes to servlet &lt;name&gt; with the CATSession kept in
	/// the ASP.NET session. The environment is the one named by appSetting CATEnvironment (default
	/// "Default"), CATInstallPath coming from the appSetting of that name when the process lacks it.
	/// </summary>
	public class CATIISServletManager : IHttpHandler, IRequiresSessionState
	{
		public const string SESSION_KEY = "CATSessionID";

		private static CATServletManager _manager;

		public static CATServletManager getManager()
		{
			return _manager;
		}

		/// <summary>Makes the servlet manager once; later calls do nothing.</summary>
		public static void init()
		{
			lock (typeof(CATIISServletManager))
			{
				if (_manager != null)
					return;
				if (Environment.GetEnvironmentVariable("CATInstallPath") == null && ConfigurationManager.AppSettings["CATInstallPath"] != null)
					Environment.SetEnvironmentVariable("CATInstallPath", ConfigurationManager.AppSettings["CATInstallPath"]);
				CATEnvironment env = CATEnvironment.load(ConfigurationManager.AppSettings["CATEnvironment"] ?? "Default");
				if (HttpRuntime.AppDomainAppVirtualPath != null)
					CATServletManager.setRootURI(HttpRuntime.AppDomainAppVirtualPath);
				_manager = new CATServletManager(env, new CATSessionManager(env));
			}
		}

		public bool IsReusable
		{
			get { return true; }
		}

		public void ProcessRequest(HttpContext context)
		{
			init();
			string name = Path.GetFileNameWithoutExtension(context.Request.FilePath);
			CATSession session = getSession(context);
			CATIISServletRequest request = new CATIISServletRequest(context);
			// As a servlet container's getPathInfo: null when the URL has no path after the servlet name.
			string pathInfo = context.Request.PathInfo.Length == 0 ? null : context.Request.PathInfo;
			if (!_manager.processRequest(name, pathInfo, session, request))
			{
				context.Response.StatusCode = 404;
				return;
			}
			request.flush();
		}

		/// <summary>The caller's CATSession: the one its ASP.NET session names, else a new one; its user is the signed-in one.</summary>
		public static CATSession getSession(HttpContext context)
		{
			CATSessionManager sessions = _manager.getSessionManager();
			string id = context.Session == null ? null : (string)context.Session[SESSION_KEY];
			CATSession s = sessions.getSession(id);
			if (s == null)
			{
				s = sessions.createSession();
				if (context.Session != null)
					context.Session[SESSION_KEY] = s.getID();
			}
			// The log-on: a caller signed in to the web application is the session's user, when CATJsyPO knows it.
			if (s.getUser() == null && context.User != null && context.User.Identity.IsAuthenticated)
				s.setUser(((catjsypo.CATPO)CATServerManager.getServer(_manager.getEnv(), "CATJsyPO")).getUserFromID(context.User.Identity.Name));
			return s;
		}
	}

	/// <summary>
	/// Rewrites &lt;app&gt;/&lt;name&gt;/&lt;path info&gt; to &lt;app&gt;/&lt;name&gt;.catservlet/&lt;path info&gt; when &lt;name&gt;
	/// is a declared servlet, so servlets are also reached by their plain name.
	/// </summary>
	public class CATIISServletRedirect : IHttpModule
	{
		public void Init(HttpApplication application)
		{
			application.BeginRequest += new EventHandler(onBeginRequest);
		}

		private void onBeginRequest(object sender, EventArgs e)
		{
			HttpContext context = ((HttpApplication)sender).Context;
			string path = context.Request.AppRelativeCurrentExecutionFilePath;
			if (path == null || !path.StartsWith("~/"))
				return;
			string rest = path.Substring(2);
			int slash = rest.IndexOf('/');
			string name = slash < 0 ? rest : rest.Substring(0, slash);
			if (name.Length == 0 || name.IndexOf('.') >= 0)
				return;
			CATIISServletManager.init();
			if (CATIISServletManager.getManager().isDeclared(name))
				context.RewritePath("~/" + name + CATServletManager.SUFFIX, slash < 0 ? "" : rest.Substring(slash), context.Request.QueryString.ToString());
		}

		public void Dispose()
		{
		}
	}
}
