/*
 * Answers a load request by returning one stored markup file. It checks the authentication, type
 * and id headers, resolves the session named in the authentication header and writes the text
 * EventsProcessor.OnLoad returns. A missing header, an unknown session or any thrown error gives
 * the error code instead.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Web.Viewers.Markup.EventHandlers;
using JalvoVan.Std.Web.Viewers.Markup.Definitions;
using JalvoVan.Std.Web.Viewers.Markup.Helpers;

namespace JalvoVan.Std.Web.Viewers.Markup.Server
{
	public class Load : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Response.Clear();
			Response.Cache.SetNoStore();
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			string userAuthentication = Request.Headers[MarkupConstants.USER_AUTHENTICATION];
			string type = Request.Headers[MarkupConstants.TYPE];
			string id = Request.Headers[MarkupConstants.ID];
			// Unlike declare and query, no meta header is read; OnLoad takes the object's uuid
			// from the authentication value itself.
			if ((userAuthentication == null) || (userAuthentication == System.String.Empty) ||
				(id == null) || (id == System.String.Empty) ||
				(type == null) || (type == System.String.Empty))
			{
				Response.Write(MarkupConstants.ERROR_CODE);
				return;
			}
			string strResult = MarkupConstants.ERROR_CODE;
			try
			{
				// The session id is the first comma-separated part and the viewer instance id the
				// second. A value with no comma throws here and is answered with the error code.
				string sessionId = userAuthentication.Split(new char[] {','})[0];
				string viewerInstanceId = userAuthentication.Split(new char[] {','})[1];
				ISmSession smSession = SmSessionProvider.GetInstance(sessionId);
				if (smSession != null)
				{
					EventsProcessor eventsProcessor = new EventsProcessor(smSession, viewerInstanceId);
					strResult = eventsProcessor.OnLoad(userAuthentication, type, id);
				}
			}
			catch (Exception exc)
			{
				HelperFunctions.LogErrorWithStack(exc.Message, exc.StackTrace);
				Response.Write(MarkupConstants.ERROR_CODE);
				return;
			}
			Response.Write(strResult);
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
