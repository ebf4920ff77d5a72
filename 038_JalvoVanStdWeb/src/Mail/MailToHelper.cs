using System;
using System.Web;
using System.Web.Caching;

namespace JalvoVan.Std.Web.Mail
{
	/// <summary>
	/// Mailto links too long for a page are kept in the application cache under a path of their own
	/// (*.mail, the path the mail HttpHandler is registered for); the handler redirects that path to the link.
	/// </summary>
	public class MailToHelper
	{
		private static readonly TimeSpan Lifetime = TimeSpan.FromMinutes(20);

		/// <summary>Keeps the mailto URL and returns the path the page links to.</summary>
		public string AddUrl(string applicationPath, string mailtoUrl)
		{
			string path = applicationPath.TrimEnd('/') + "/" + Guid.NewGuid().ToString("N") + ".mail";
			HttpRuntime.Cache.Insert(path, mailtoUrl, null, Cache.NoAbsoluteExpiration, Lifetime);
			return path;
		}

		public string GetUrl(string path)
		{
			string url = HttpRuntime.Cache[path] as string;
			if (url == null)
				throw new HttpException(404, "The mail link " + path + " has expired.");
			return url;
		}
	}
}
