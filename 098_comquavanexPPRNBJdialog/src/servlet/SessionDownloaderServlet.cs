/*
 * Serves content keyed by the request path. The MIME type comes from the session property
 * "<path>.mimetype", the path itself is the file name, and the file is always sent as an
 * attachment.
 */
using System;

namespace com.quavanex.PPRNBJdialog.servlet
{

	/// <summary>
	/// Summary description for SessionDownloaderServlet.
	/// </summary>
	public partial class SessionDownloaderServlet:DownloadServletBase
	{
		/* (non-Javadoc)
		* @see com.quavanex.PPRNBJdialog.servlet.DownloadServletBase#getMimeType(...)
		*/
		public override System.String getMimeType(ServletRequestInfo iRequestInfo)
		{
			System.String mimeType = (System.String) iRequestInfo._session.getProperty(iRequestInfo._pathInfo + ".mimetype");
			// The property is removed once read, so a second request for "out.csv" gets text/plain
			// unless "out.csv.mimetype" is set again.
			iRequestInfo._session.removeProperty(iRequestInfo._pathInfo + ".mimetype");

			if (mimeType == null)
				mimeType = "text/plain";

			return mimeType;
		}

		/* (non-Javadoc)
		* @see com.quavanex.PPRNBJdialog.servlet.DownloadServletBase#getFilename(...)
		*/
		public override System.String getFilename(ServletRequestInfo iRequestInfo)
		{
			// The file name is the path after the base class strips the slash. For example,
			// "/out.csv" gives "out.csv", which is then percent-encoded for non-ASCII characters.
			return iRequestInfo._pathInfo;
		}

		/* (non-Javadoc)
		* @see com.quavanex.PPRNBJdialog.servlet.DownloadServletBase#getMsgCatalog(...)
		*/
		public override System.String getMsgCatalog(ServletRequestInfo iRequestInfo)
		{
			return null;
		}

		/* (non-Javadoc)
		* @see com.quavanex.PPRNBJdialog.servlet.DownloadServletBase#forceDownload(...)
		*/
		public override bool forceDownload(ServletRequestInfo iRequestInfo)
		{
			// Always forces an attachment, whatever the forceDownload parameter says.
			return true;
		}
	}
}
