/*
 * Replies to a request carrying a user authentication header and a UUID header with a status code,
 * followed by what EventsProcessor.OnUuidToHttp returns for that UUID and the request URL. The
 * user's session comes from SmSessionProvider, which creates it if needed. A missing header, a
 * missing session, an exception or an empty result all yield the error code alone.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JalvoVan.Std.Web.Viewers.Markup.Helpers;
using JalvoVan.Std.Web.Viewers.Markup.Server;
using JalvoVan.Std.Web.Viewers.Markup.Definitions;
using JalvoVan.Std.Web.Viewers.Markup.EventHandlers;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.Viewers.Markup.Server
{
	public class UUIDToHTTP : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Response.Clear();
            // No-store and no-cache keep each reply from being served again from a cache.
            Response.Cache.SetNoStore();
			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			

			string authentication = Request.Headers[MarkupConstants.USER_AUTHENTICATION];
			string uuidStr = Request.Headers[MarkupConstants.UUID];

			if (authentication == null || 
				authentication == String.Empty ||
				uuidStr == null ||
				uuidStr == String.Empty)
			{
				Response.Write(MarkupConstants.ERROR_CODE);
				return;
			}
			string result = String.Empty;

			try
			{
				// The header is comma separated: for "u1,viewer" the user id is "u1" and the
				// client type "viewer"; with no comma the [1] index throws, and the catch turns
				// that into the error code.
				string usid = authentication.Split(',')[0];
				string clientType = authentication.Split(',')[1];

				ISmSession session = SmSessionProvider.GetInstance(usid);
				if (session != null)
				{
					EventsProcessor eventsProcessor = new EventsProcessor(session, clientType);
					result = eventsProcessor.OnUuidToHttp(authentication, uuidStr, HttpContext.Current.Request.Url.ToString());
				}
			}
			catch (Exception ex)
			{
				HelperFunctions.LogErrorWithStack(ex.Message, ex.StackTrace);
				result = String.Empty;
			}

			Response.Write((result.Length > 0 ? MarkupConstants.SUCCEED_CODE : MarkupConstants.ERROR_CODE) + result);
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
