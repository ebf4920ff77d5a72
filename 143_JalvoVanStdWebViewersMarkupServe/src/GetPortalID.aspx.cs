/*
 * Obtains a portal id for a uuid, type and nickname by passing those three headers on to a remote
 * id generator and relaying its answer. Page_Load checks the headers and writes a status code
 * followed by the id. RetrievePortalID builds the outgoing request from a configured server
 * address, reads a two-line reply and reduces every failure to an empty string, which Page_Load
 * turns into the error code.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net;
using System.IO;
using System.Text;
using JalvoVan.Std.Web.Viewers.Markup.Definitions;
using JalvoVan.Std.Web.Viewers.Markup.Helpers;

namespace JalvoVan.Std.Web.Viewers.Markup.Server
{
	public class GetPortalID : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Response.Clear();
			Response.Cache.SetNoStore();
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			string uuid = Request.Headers[MarkupConstants.UUID];
			string type = Request.Headers[MarkupConstants.TYPE];
			string nickname = Request.Headers[MarkupConstants.NICKNAME];
			if ((uuid == null) || (uuid == System.String.Empty) ||
				(type == null) || (type == System.String.Empty) ||
				(nickname == null) || (nickname == System.String.Empty))
			{
				// Missing headers give an empty body, not the error code that the other handlers
				// write.
				Response.Write("");
				return;
			}
			string portalID = RetrievePortalID(uuid, type, nickname);
			if (portalID != String.Empty)
			{
				Response.Write(MarkupConstants.SUCCEED_CODE);
			}
			else
			{
				Response.Write(MarkupConstants.ERROR_CODE);
			}
			// The id follows the status code directly with no separator; on failure it is empty,
			// so the reply is just the error code.
			Response.Write(portalID);
		}

		/// <summary>
		/// Returns the second line of the reply only when the first line is exactly "0". Any other
		/// status, or any exception (GetResponse throws for an HTTP error status), gives an empty
		/// string.
		/// </summary>
		private string RetrievePortalID(string uuid, string type, string nickname)
		{
			// The viewer server of this machine's setting (DsViewerServerLocation), else the default.
			string serverUrl = JalvoVan.Std.SystemConfiguration.Service.Client.Configuration.Create()[MarkupConstants.ConfigurationSetUri, MarkupConstants.DSViewerServerUrlKey] as string;
			// A null or empty configured address falls back to the built-in default. The endpoint
			// name is appended directly, so the address has to end with a slash.
			HttpWebRequest httpWebReq = (HttpWebRequest) WebRequest.Create((serverUrl == null || serverUrl.Length == 0 ? MarkupConstants.ENOVIA_SERVER_URL : serverUrl) + "enovJalvoVanUIDGen");
			httpWebReq.Headers.Add(MarkupConstants.UUID, uuid);
			httpWebReq.Headers.Add(MarkupConstants.TYPE, type);
			httpWebReq.Headers.Add(MarkupConstants.NICKNAME, nickname);
			httpWebReq.MaximumAutomaticRedirections = 4;
			// MaximumResponseHeadersLength is measured in kilobytes, so the response headers may
			// total at most 4 KB.
			httpWebReq.MaximumResponseHeadersLength = 4; 
			httpWebReq.Credentials = CredentialCache.DefaultCredentials;
			try
			{
				HttpWebResponse httpResponse = (HttpWebResponse) httpWebReq.GetResponse();
				Stream respStream = httpResponse.GetResponseStream();
				StreamReader streamReader = new StreamReader( respStream , Encoding.UTF8);
				string strStatus = streamReader.ReadLine();
				string strPortalID = streamReader.ReadLine();
				httpResponse.Close();
				streamReader.Close();
				if (strStatus == "0")
				{
					return strPortalID;
				}
			}
			catch (Exception exc)
			{
				HelperFunctions.LogErrorWithStack(exc.Message, exc.StackTrace);
				return "";
			}
			return "";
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
