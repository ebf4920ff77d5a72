using System;
using System.IO;
using JalvoVan.Std.Applications.CATIALightIntegration.Constants;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace JalvoVan.Std.Applications.CATIALightIntegration.Views.DownloadComponent
{
	/// <summary>
	/// The 'Download Component' view: sends the file of the document the download command names (CL_CID, CL_OID),
	/// copied from its vault by the session's SmSessionUtil. The client's destination path (CL_CDP) is kept in the
	/// session; an unknown object gets "No object" and a link back to the search (CL_BU).
	/// </summary>
	public class DownloadComponent : JalvoVan.Std.Applications.WebEditor.BasePage
	{
		protected System.Web.UI.WebControls.Label lblNoData;
		protected System.Web.UI.WebControls.HyperLink backLink;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Session[SessionKey.ClientDestinationPath] = Request[ParameterValue.ClientDestinationPath];
			backLink.NavigateUrl = Request[Parameter.BackUrl];
			int classId, objectId;
			ISmObject smObject = int.TryParse(Request[Parameter.ClassId], out classId) && int.TryParse(Request[Parameter.ObjectId], out objectId)
				? JalvoVan.Std.Web.ObjectCache.GetObject(SmSession, classId, objectId) : null;
			if (smObject == null)
				return;

			string fileName = Convert.ToString(smObject.get_Value("FILE_NAME"));
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			ISmSessionUtil sessionUtil = (ISmSessionUtil)SmSession.GetService("SmUtil.SmSessionUtil");
			if (sessionUtil.CopyFileFromVault(Convert.ToInt32(smObject.get_Value("VAULT_OBJECT_ID")), Convert.ToString(smObject.get_Value("DIRECTORY")), fileName, folder, fileName) != 0)
				throw new ApplicationException(string.Format("The file \"{0}\" of object {1}/{2} is not in its vault.", fileName, smObject.ClassId, smObject.ObjectId));
			byte[] content = File.ReadAllBytes(Path.Combine(folder, fileName));
			Directory.Delete(folder, true);

			Response.Clear();
			Response.ContentType = "application/octet-stream";
			Response.AddHeader("Content-Disposition", "attachment; filename=\"" + fileName + "\"");
			Response.BinaryWrite(content);
			Response.End();
		}
	}
}
