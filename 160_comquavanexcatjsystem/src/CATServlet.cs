using System;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A servlet of the framework, declared by a &lt;name&gt;.XMLServlet descriptor and reached as
	/// &lt;name&gt;.catservlet. The servlet manager calls init once with the environment, then request
	/// for each HTTP request with the caller's session; by default GET goes to requestGet and POST to
	/// requestPost, which answer 405 unless overridden.
	/// </summary>
	public partial class CATServlet
	{
		private string _name;
		private CATEnvironment _env;

		public virtual void init(CATEnvironment iEnv)
		{
			_env = iEnv;
		}

		public virtual void destroy()
		{
		}

		public virtual string getName()
		{
			return _name;
		}

		public virtual void setName(string iName)
		{
			_name = iName;
		}

		public virtual CATEnvironment getEnv()
		{
			return _env;
		}

		public virtual void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			if ("POST".Equals(iRequest.getMethod(), StringComparison.OrdinalIgnoreCase))
				requestPost(iPathInfo, iSession, iRequest);
			else
				requestGet(iPathInfo, iSession, iRequest);
		}

		public virtual void requestGet(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			iRequest.sendError(405);
		}

		public virtual void requestPost(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			iRequest.sendError(405);
		}

		public virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}

	/// <summary>One HTTP request and its response, as a servlet sees them.</summary>
	public interface CATServletRequest
	{
		string getParameter(string iName);
		java.util.Hashtable getParameters();
		java.util.Enumeration getParameterNames();
		string getRequestURI();
		java.io.OutputStream getOutput();
		java.io.PrintWriter getWriter();
		java.io.InputStream getInput();
		string getContentType();
		int getContentLength();
		void setCache(bool iCache);
		void sendRedirect(string iURL);
		void sendFullRedirect(string iFullURL);
		string getHeader(string iName);
		CATBrowserProperties getBrowserProperties();
		string getRemoteHost();
		void sendError(int iCode);
		void setContentType(string iMimeType);
		void setContentLength(int iLength);
		void setDateHeader(string iHeader, long iTime);
		void setHeader(string iName, string iValue);
		string getMethod();
		void resetResponse();
	}

	/// <summary>What the framework knows of the caller's browser, from its User-Agent.</summary>
	public partial class CATBrowserProperties
	{
		public const int OTHER = 0;
		public const int IE = 1;
		public const int NETSCAPE = 2;

		private static java.util.Hashtable _known = new java.util.Hashtable();
		private string _userAgent;
		private int _type;
		private int _version;

		private CATBrowserProperties(string iUserAgent)
		{
			_userAgent = iUserAgent ?? "";
			int msie = _userAgent.IndexOf("MSIE ");
			int moz = _userAgent.IndexOf("Mozilla/");
			if (msie >= 0)
			{
				_type = IE;
				_version = digit(_userAgent, msie + 5);
			}
			else if (moz >= 0)
			{
				_type = NETSCAPE;
				_version = digit(_userAgent, moz + 8);
			}
		}

		private static int digit(string s, int i)
		{
			return i < s.Length && char.IsDigit(s[i]) ? s[i] - '0' : 0;
		}

		/// <summary>One shared instance a User-Agent string.</summary>
		public static CATBrowserProperties @get(string iUserAgent)
		{
			string key = iUserAgent ?? "";
			lock (_known)
			{
				CATBrowserProperties p = (CATBrowserProperties)_known.get(key);
				if (p == null)
					_known.put(key, p = new CATBrowserProperties(key));
				return p;
			}
		}

		public virtual string getUserAgent()
		{
			return _userAgent;
		}

		public virtual int getType()
		{
			return _type;
		}

		public virtual int getVersion()
		{
			return _version;
		}
	}
}
