// Serves the files of the install folders (scripts, style sheets, images) by their path under
// CATInstallPath, telling the browser not to cache them.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	public class CATFileServletNoCache : CATServlet
	{
		public const string NAME = "filenc";

		public static string getURI(CATSession iSession, string iPath)
		{
			// Leading slashes are stripped so that a path like "/js/a.js" or "js/a.js" both give
			// the same URI, with a single '/' after the servlet's URI.
			return CATServletManager.getURI(iSession, NAME) + "/" + iPath.TrimStart('/');
		}

		public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			// A missing path, or any path containing "..", gets a 404 without a search; otherwise
			// the file is looked up under CATInstallPath, and 404 is also sent when it is not
			// found there.
			java.io.File file = iPathInfo == null || iPathInfo.Contains("..") ? null
				: CATUtilities.searchFile(iSession.getEnv().getValue("CATInstallPath", null), iPathInfo);
			if (file == null)
			{
				iRequest.sendError(404);
				return;
			}
			iRequest.setCache(false);
			iRequest.setContentType(getMimeType(iPathInfo));
			byte[] data = System.IO.File.ReadAllBytes(file.getAbsolutePath());
			iRequest.setContentLength(data.Length);
			java.io.OutputStream output = iRequest.getOutput();
			// The output stream takes signed bytes, so the data is copied bit for bit into an
			// sbyte array: 0xFF becomes -1.
			sbyte[] bytes = new sbyte[data.Length];
			System.Buffer.BlockCopy(data, 0, bytes, 0, data.Length);
			output.write(bytes, 0, bytes.Length);
			output.flush();
		}

		public static string getMimeType(string iPath)
		{
			// The extension is compared in lower case, so "A.PNG" is served as image/png; a path
			// with no extension or an unlisted one gets application/octet-stream.
			switch (System.IO.Path.GetExtension(iPath).ToLowerInvariant())
			{
				case ".js": return "application/x-javascript";
				case ".css": return "text/css";
				case ".gif": return "image/gif";
				case ".png": return "image/png";
				case ".jpg": return "image/jpeg";
				case ".html": case ".htm": return "text/html";
				case ".xml": return "text/xml";
				default: return "application/octet-stream";
			}
		}
	}
}
