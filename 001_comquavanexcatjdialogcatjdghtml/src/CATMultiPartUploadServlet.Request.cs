using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// The request half: the parts of a multipart/form-data POST are read in turn; each file part goes
	/// to the uploader registered in the session under the path's /uploader/&lt;id&gt; (an empty one is
	/// reported as UploadError), form fields are kept as parameters. The browser is then sent back to
	/// FromURL (form field, or in the path).
	/// </summary>
	public partial class CATMultiPartUploadServlet
	{
		public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			string id = CATUploadServlet.getParameter(iPathInfo, "uploader");
			// The key CATUploadServlet.register keeps uploaders under.
			CATIUploader uploader = id == null ? null : iSession.getVolatileProperty("CATUploadServlet." + id) as CATIUploader;
			MultiPartsProcessor parts = new MultiPartsProcessor(iRequest.getContentType(), iRequest.getInput());
			while (parts.hasMoreParts())
			{
				IUploadPart part = parts.nextPart();
				if (!part.isFileUpload() || uploader == null)
					continue;
				if (((MultiPartsProcessor)part).looksLikeAnInvalidFile() || part.getFileName() == null || part.getFileName().Length == 0)
					iSession.setProperty("UploadError", part.getFileName() ?? "");
				else
					uploader.upload(iSession, part);
			}
			string from = parts.getParameter("FromURL") ?? CATUploadServlet.getParameter(iPathInfo, "FromURL");
			if (from != null)
				iRequest.sendRedirect(System.Uri.UnescapeDataString(from));
		}
	}
}
