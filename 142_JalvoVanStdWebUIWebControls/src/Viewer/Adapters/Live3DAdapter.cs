namespace JalvoVan.Std.Web.UI.WebControls.Viewer.Adapters
{
	using System;
	using JalvoVan.Std.Foundation;	
	using System.Web;
	using System.Web.UI;
	using JalvoVan.Std.Web;
	using System.Xml.XPath;
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;
	using System.Configuration;
    using JalvoVan.Std.Interop.JalvoVan.SmUtil;

	public class Live3DAdapter : IWebViewerAdapter
	{
        private string l3dServer;

		#region IWebViewerAdapter Members

		public string GetDestinationDirectory()
		{
			return null;
		}

		public string PhysicalPathToDocumentID(string root, string path)
		{
			string tempURL = Utility.GetViewerTempURL();
			return Utility.PhysicalPathToUrl(path, root, tempURL);
		}

		

		/// //////////////////////////////////

		/// GetJalvoVanUserName

		/// /////////////////////////////////

		private string GetJalvoVanUserName()
		{
			string smUserName = SessionUtility.SmSession.UserMetaInfo.UserLogin;
			return smUserName;
		}

		/// //////////////////////////////////

		/// GetJalvoVanUserPass

		/// /////////////////////////////////

		private string GetJalvoVanUserPass()
		{
			string smPass = SessionUtility.SmSession.UserMetaInfo.UserPassword;
			return smPass;
		}

		/// //////////////////////////////////

		/// GetJalvoVanDBName

		/// /////////////////////////////////

		private string GetJalvoVanDBName()
		{
			string smDB = SessionUtility.SmSession.Database.Name;
			return smDB;
		}

		/// //////////////////////////////////

		/// GetJalvoVanUSID

		/// /////////////////////////////////

		private string GetJalvoVanUSID()
		{
			string smUSID = SessionUtility.SmSession.USID;
			return smUSID;
		}

		/// //////////////////////////////////

		/// GetCID

		/// /////////////////////////////////

		private string GetCID(string documentID)
		{
			string dID = documentID;
			string[] strVals = dID.Split(',');
		    string CID = strVals[0].Trim();
			return CID;
		}

		/// //////////////////////////////////

		/// GetOID

		/// /////////////////////////////////

		private string GetOID(string documentID)
		{
			
			string dID = documentID;
			string[] strVals = dID.Split(',');
		    string OID = strVals[1].Trim();
			return OID;
		}


		/// //////////////////////////////////

		/// GetFName

		/// /////////////////////////////////

		private string GetFName(string documentName)
		{
			string docPath = documentName;
            string[] docName = docPath.Split('/');
			documentName = docName[6];
            return documentName;
        }

		/// ////////////////// /////

		///RenderViewerControl/////////

		/// ////////////////// /////

        public void RenderViewerControl(HtmlTextWriter output, string documentID, string height, string width, string style)
        {
			int docName = documentID.LastIndexOf('|');
			string filename = documentID.Substring(0, docName);
			documentID = documentID.Substring(docName + 1);


			l3dServer = (string)JalvoVan.Std.Foundation.Configuration.GetInstance(null)["jalvovan.std.viewers.config", "Live3DServerLocation"];

            output.Write("<script src=\"/WebEditor/VCApplication/Files/Scripts/embed.js\" type=\"text/javascript\"></script>\n");
			output.Write("<script language=javascript>\n");
			string playerUrl = "SMT://" + l3dServer + "?User=" + GetJalvoVanUserName() + "&Password=" + GetJalvoVanUserPass() + "&DBName=" + GetJalvoVanDBName() + "&USID=" + GetJalvoVanUSID() + "&OID=" + GetOID(documentID) +"&CID=" + GetCID(documentID) + "&name=" + GetFName(filename);
			output.Write("insertPlayer(\"" + HttpUtility.JavaScriptStringEncode(playerUrl) + "\",\"viewer\",\"100%\",\"100%\"); \n");
			output.Write("</script>\n");
		}

		#endregion
	}
}
