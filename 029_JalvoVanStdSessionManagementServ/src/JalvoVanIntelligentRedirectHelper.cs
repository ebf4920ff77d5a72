using System;
using System.Web;

namespace JalvoVan.Std.SessionManagement.Service.Client.HttpModules
{
	/// <summary>The redirect state the session modules keep for the signed-in user, in a cookie.</summary>
	public class JalvoVanIntelligentRedirectHelper
	{
		public const string CookieName = "JalvovanIntelligentRedirect";

		/// <summary>Forgets the user's redirect state: the browser drops the cookie.</summary>
		public static void SignOut()
		{
			HttpCookie cookie = new HttpCookie(CookieName, String.Empty);
			cookie.Expires = DateTime.Now.AddYears(-1);
			HttpContext.Current.Response.Cookies.Add(cookie);
		}
	}
}
