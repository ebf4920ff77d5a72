using System;
using System.Web;
using System.Web.Caching;

namespace JalvoVan.Std.Applications.CommunityWorkspace.Mail
{
	/// <summary>
	/// Mailto links too long for a page are kept in the application cache under a path of their own;
	/// the mail HttpHandler (registered for *.mailto) redirects that path to the mailto URL.
	/// </summary>
	public class MailtoHelper
	{
		private const string PathFormat = "{0}/{1}.mailto";
		private static readonly TimeSpan Lifetime = TimeSpan.FromMinutes(20);

		/// <summary>Keeps the mailto URL and returns the path the page links to.</summary>
		public static string AddUrlToCache(string applicationPath, string mailtoUrl)
		{
			string path = string.Format(PathFormat, applicationPath.TrimEnd('/'), Guid.NewGuid().ToString("N"));
			HttpRuntime.Cache.Insert(path, mailtoUrl, null, Cache.NoAbsoluteExpiration, Lifetime);
			return path;
		}

		public static string GetUrlFromCache(string path)
		{
			string url = HttpRuntime.Cache[path] as string;
			if (url == null)
				throw new HttpException(404, "The mail link " + path + " has expired.");
			return url;
		}
	}
}
