using System;
using System.Collections;
using System.Web;

namespace JalvoVan.Std.Web
{
	/// <summary>
	/// Tells up-level browsers (rich rendering) from down-level ones: a browser is up-level from the
	/// version given for its name on; the minor version counts only where checkMinorVersion is set.
	/// </summary>
	public class BrowserLevelChecker
	{
		private Hashtable levels = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public BrowserLevelChecker(string browser, int majorVersion, double minorVersion, bool checkMinorVersion)
		{
			Add(browser, majorVersion, minorVersion, checkMinorVersion);
		}

		public void Add(string browser, int majorVersion, double minorVersion, bool checkMinorVersion)
		{
			levels[browser] = new object[] { majorVersion, minorVersion, checkMinorVersion };
		}

		public bool IsUpLevelBrowser(HttpContext context)
		{
			HttpBrowserCapabilities browser = context.Request.Browser;
			object[] level = browser == null ? null : (object[])levels[browser.Browser];
			if (level == null)
				return false;
			int major = (int)level[0];
			if (browser.MajorVersion != major)
				return browser.MajorVersion > major;
			return !(bool)level[2] || browser.MinorVersion >= (double)level[1];
		}
	}
}
