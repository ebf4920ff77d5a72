using System;
using System.Web;
using System.Web.Security;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.SessionManagement.Authentication.Data;
using JalvoVan.Std.SessionManagement.Connection.Providers;
using JalvoVan.Std.SessionManagement.Service.Client;

namespace JalvoVan.Std.SessionManagement.Authentication.Modules
{
	/// <summary>
	/// The web sign-in of the JalvoVan module (protocol "jalvovan") with forms authentication: a user and
	/// password on a PLM database open a user session (USID), which the web session keeps in
	/// UserInfo.SessionInfo and the forms ticket (the cookie web.config names) carries.
	/// </summary>
	public class JalvoVanAuthenticationModule : IHttpModule
	{
		public void Init(HttpApplication application)
		{
			application.PostAcquireRequestState += new EventHandler(this.Application_PostAcquireRequestState);
		}

		public void Dispose()
		{
		}

		/// <summary>Opens the user's session and issues the forms ticket; null when signed in, else why not.</summary>
		public static string SignIn(string dataBase, string userName, string password)
		{
			IAuthenticationResult result;
			JalvoVanRuntime.GetInstance().CreateUserSessionWithExpiration(JalvoVanAuthenticationData.Protocol, new AuthenticationHelper().CreateJalvoVanAuthenticationData(dataBase, userName, password), out result);
			if (!result.Succeeded)
				return result.Reason;
			string systemId = Runtime.FindDatabase(JalvoVanEngine.SmEngine, dataBase).ReplicaIdentifier;
			UserInfo.GetInstance().SessionInfo = new SessionInfo(result.Usid, systemId);
			// web.config's forms settings, the ticket's timeout among them, read before they are used
			FormsAuthentication.Initialize();
			FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, userName, DateTime.Now, DateTime.Now.Add(FormsAuthentication.Timeout), false, result.Usid + "|" + systemId, FormsAuthentication.FormsCookiePath);
			HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket));
			cookie.Path = FormsAuthentication.FormsCookiePath;
			cookie.HttpOnly = true;
			HttpContext.Current.Response.Cookies.Add(cookie);
			return null;
		}

		/// <summary>
		/// A signed-in request whose web session has no user session takes the ticket's while it is open;
		/// an ended one signs the user out to the sign-in page.
		/// </summary>
		private void Application_PostAcquireRequestState(object sender, EventArgs e)
		{
			HttpContext context = ((HttpApplication)sender).Context;
			FormsIdentity identity = context.User == null ? null : context.User.Identity as FormsIdentity;
			if (identity == null || context.Session == null)
				return;
			UserInfo userInfo = UserInfo.GetInstance();
			string[] data = identity.Ticket.UserData.Split('|');
			if (data.Length == 2 && JalvoVanRuntime.GetInstance().GetContext(data[0]) != null)
			{
				if (userInfo.SessionInfo.Usid != data[0])
					userInfo.SessionInfo = new SessionInfo(data[0], data[1]);
				return;
			}
			userInfo.SessionInfo = new SessionInfo(null, null);
			FormsAuthentication.SignOut();
			FormsAuthentication.RedirectToLoginPage();
			context.ApplicationInstance.CompleteRequest();
		}
	}
}
