/*
 * Handles the sign-in form: the entered database, user and password go to
 * JalvoVanAuthenticationModule.SignIn. A null result means the forms cookie was issued and the
 * browser is sent to the page it first asked for; otherwise the reason is shown HTML-encoded.
 */
using System;
using System.Web.Security;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.SessionManagement.Authentication.Modules
{
	/// <summary>The forms sign-in page (web.config forms loginUrl): database, user and password.</summary>
	public class SignIn : System.Web.UI.Page
	{
		protected TextBox dataBase;
		protected TextBox userName;
		protected TextBox password;
		protected Button signIn;
		protected Label message;

		override protected void OnInit(EventArgs e)
		{
			signIn.Click += new EventHandler(this.SignIn_Click);
			base.OnInit(e);
		}

		private void SignIn_Click(object sender, EventArgs e)
		{
			string reason = JalvoVanAuthenticationModule.SignIn(dataBase.Text, userName.Text, password.Text);
			if (reason == null)
				Response.Redirect(FormsAuthentication.GetRedirectUrl(userName.Text, false), false);
			else
				message.Text = Server.HtmlEncode(reason);
		}
	}
}
