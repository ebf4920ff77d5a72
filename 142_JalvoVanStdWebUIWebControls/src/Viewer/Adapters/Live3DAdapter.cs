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
        /// <summary>
        /// Reassigned on every render call, so it always holds the most recently configured server
        /// location.
        /// </summary>
        private string l3dServer;

		#region IWebViewerAdapter Members

		public string GetDestinationDirectory()
		{
			return null;
		}

		public string PhysicalPathToDocumentID(string root, string path)
		{
			string tempURL = Utility.GetViewerTempURL();
			// Maps a physical path under root to a URL under the viewer temp URL.
			return Utility.PhysicalPathToUrl(path, root, tempURL);
		}

		

		/// //////////////////////////////////

		/// GetJalvoVanUserName

		/// /////////////////////////////////

		private string GetJalvoVanUserName()
		{
			return SessionUtility.SmSession.UserMetaInfo.UserLogin;
		}

		/// //////////////////////////////////

		/// GetJalvoVanUserPass

		/// /////////////////////////////////

		private string GetJalvoVanUserPass()
		{
			return SessionUtility.SmSession.UserMetaInfo.UserPassword;
		}

		/// //////////////////////////////////

		/// GetJalvoVanDBName

		/// /////////////////////////////////

		private string GetJalvoVanDBName()
		{
			return SessionUtility.SmSession.Database.Name;
		}

		/// //////////////////////////////////

		/// GetJalvoVanUSID

		/// /////////////////////////////////

		private string GetJalvoVanUSID()
		{
			return SessionUtility.SmSession.USID;
		}

		/// //////////////////////////////////

		/// GetCID

		/// /////////////////////////////////

		private string GetCID(string documentID)
		{
			// For " 12 , 34" this yields "12"; with no comma the whole trimmed ID is returned.
			string[] strVals = documentID.Split(',');
		    return strVals[0].Trim();
		}

		/// //////////////////////////////////

		/// GetOID

		/// /////////////////////////////////

		private string GetOID(string documentID)
		{
			
			string[] strVals = documentID.Split(',');
		    // Needs at least one comma, otherwise indexing [1] throws IndexOutOfRangeException.
		    return strVals[1].Trim();
		}


		/// //////////////////////////////////

		/// GetFName

		/// /////////////////////////////////

		private string GetFName(string documentName)
		{
			string docPath = documentName;
            string[] docName = docPath.Split('/');
			// "/a/b/c/d/e/f.dwg" splits into "", a, b, c, d, e, f.dwg, so index 6 is "f.dwg";
			// fewer than six slashes throws, and later segments are dropped.
			documentName = docName[6];
            return documentName;
        }

		/// ////////////////// /////

		///RenderViewerControl/////////

		/// ////////////////// /////

        public void RenderViewerControl(HtmlTextWriter output, string documentID, string height, string width, string style)
        {
			// With no '|', LastIndexOf returns -1 and Substring(0, -1) throws; a '|' inside the
			// path is kept because only the last one splits.
			int docName = documentID.LastIndexOf('|');
			string filename = documentID.Substring(0, docName);
			documentID = documentID.Substring(docName + 1);


			l3dServer = (string)JalvoVan.Std.Foundation.Configuration.GetInstance(null)["jalvovan.std.viewers.config", "Live3DServerLocation"];

            output.Write("<script src=\"/WebEditor/VCApplication/Files/Scripts/embed.js\" type=\"text/javascript\"></script>\n");
			output.Write("<script language=javascript>\n");
			string playerUrl = "SMT://" + l3dServer + "?User=" + GetJalvoVanUserName() + "&Password=" + GetJalvoVanUserPass() + "&DBName=" + GetJalvoVanDBName() + "&USID=" + GetJalvoVanUSID() + "&OID=" + GetOID(documentID) +"&CID=" + GetCID(documentID) + "&name=" + GetFName(filename);
			// Encoding keeps quotes or backslashes in session values from ending the JavaScript
			// string; the height, width and style parameters are not used here.
			output.Write("insertPlayer(\"" + HttpUtility.JavaScriptStringEncode(playerUrl) + "\",\"viewer\",\"100%\",\"100%\"); \n");
			output.Write("</script>\n");
		}

		#endregion
	}
}
