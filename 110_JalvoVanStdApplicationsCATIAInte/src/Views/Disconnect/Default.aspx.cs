using System;
using System.Web;
using JalvoVan.Std.Web;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.SessionManagement.Service.Client.HttpModules;

namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Disconnect
{
	/// <summary>
	/// Summary description for Default.
	/// </summary>
	public class Default : BasePage
	{
		protected JalvoVan.Std.Web.Callback callback1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.Response.Cache.SetNoStore();
			this.Response.Cache.SetCacheability(HttpCacheability.NoCache);

			string customCallbackScript = string.Empty;
			customCallbackScript = this.AddOnManager.CustomCallbackScript;
			
			callback1.EventName = "onDisconnect";
			callback1.CloseWindow = true;
			callback1.CustomCallbackScript = customCallbackScript;
			// The callback is queued for the rendered page before the session is torn down below.
			callback1.ApplyOnLoadCallback();
			
			// Logs out of the data session first, then clears the forms ticket, the redirect
			// helper state and the ASP.NET session.
			SessionUtility.Logout();

			// In case ticket-based authentication is used, abandon ticket

			System.Web.Security.FormsAuthentication.SignOut();
			JalvoVanIntelligentRedirectHelper.SignOut();
			this.Session.Abandon();
			
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.callback1 = new JalvoVan.Std.Web.Callback();
			this.callback1.Page = this;
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
