using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalvoVan.Std.Web;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Connect
{
	/// <summary>
	/// Summary description for Default.
	/// </summary>
	public class Default : BasePage
	{
		protected JalvoVan.Std.Web.Callback callback1;
		protected JalvoVan.Std.Web.Callback callback2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// No caching, so each connect sends fresh session and user data to the client.
			this.Response.Cache.SetNoStore();
			this.Response.Cache.SetCacheability(HttpCacheability.NoCache);

			string customCallbackScript = string.Empty;
			customCallbackScript = this.AddOnManager.CustomCallbackScript;
			
			callback1.EventName = "onConnect";
			callback1.CustomCallbackScript = customCallbackScript;
			callback1.Parameters.Add("USID", JalvoVan.Std.Foundation.UserInfo.GetInstance().SessionInfo.Usid);
			callback1.Parameters.Add("userId", SessionUtility.SmSession.UserMetaInfo.UserLogin);
			// This throws if the JalvovanAuthentication cookie is missing.
			callback1.Parameters.Add("cookie", HttpContext.Current.Request.Cookies["JalvovanAuthentication"].Value);
			callback1.ApplyOnLoadCallback();

			// callback2 has CloseWindow set, so it is the one that closes the window after both
			// events.
			callback2.EventName = "onDBSelect";
			callback2.CustomCallbackScript = customCallbackScript;
			callback2.Parameters.Add("databaseId", SessionUtility.SmSession.Database.Identifier);
			callback2.Parameters.Add("replicaId", SessionUtility.SmSession.Database.ReplicaIdentifier);
			callback2.ApplyOnLoadCallback();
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
			this.callback2 = new JalvoVan.Std.Web.Callback();
			this.callback1.CloseWindow = false;
			this.callback1.Page = this;
			this.callback2.CloseWindow = true;
			this.callback2.Page = this;
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
