/*
 * Runs a file download in a fixed order of hooks that subclasses fill in. request strips a leading
 * slash from the path and wraps request, session and path in a ServletRequestInfo. It then calls
 * parsePathInfo, getURL, getMimeType, getFilename, forceDownload and sendData in turn. A rejected
 * path renders an error page through writeError, and a non-null URL redirects and skips the rest.
 * By default every path is accepted and nothing is redirected.
 */
namespace com.quavanex.PPRNBJdialog.servlet
{
	using System;
	using java.net;
	using com.quavanex.catjsystem;
	using com.quavanex.catjdialog;
	using com.quavanex.catjdialog.catjdghtml;
	using CATSessionManager = com.quavanex.catjdialog.CATSessionManager;

	public abstract class DownloadServletBase:CATServlet
	{

		//A trace mechanism
		public static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace=com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().getMonitor("PPRNBJdialog.DownloadServlet");

		/* (non-Javadoc)
		* @see com.quavanex.catjsystem.CATServlet#getMimeType(...)
		*/
		public abstract string getMimeType(ServletRequestInfo iRequestInfo);

		/* (non-Javadoc)
		* @see com.quavanex.catjsystem.CATServlet#getFilename(...)
		*/
		public abstract string getFilename(ServletRequestInfo iRequestInfo);

		/* (non-Javadoc)
		* @see com.quavanex.catjsystem.CATServlet#sendData(...)
		*/
		public abstract void  sendData(ServletRequestInfo iRequestInfo);

		/* (non-Javadoc)
		* @see com.quavanex.catjsystem.CATServlet#getMsgCatalog(...)
		*/
		public abstract string getMsgCatalog(ServletRequestInfo iRequestInfo);

		/* (non-Javadoc)
		* @see com.quavanex.catjsystem.CATServlet#parsePathInfo(...)
		*/
		public virtual bool parsePathInfo(ServletRequestInfo iRequestInfo)
		{
			return true;
		}

		public virtual URL getURL(ServletRequestInfo iRequestInfo)
		{
			return null;
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjsystem.CATServlet#forceDownload(...)
		*/
		public virtual bool forceDownload(ServletRequestInfo iRequestInfo)
		{
			// Only the value "true", in any letter case, forces an attachment. A missing or other
			// value gives inline display.
			System.String dlfr = iRequestInfo._request.getParameter("forceDownload");
			if (dlfr != null && "true".Equals(dlfr, System.StringComparison.OrdinalIgnoreCase))
				return true;
			else
				return false;
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjsystem.CATServlet#request(...)
		*/
		public override void  request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			// For example, "/report.pdf" becomes "report.pdf". A null or empty path is kept as is.
			if (iPathInfo != null && iPathInfo.Length > 0 && iPathInfo[0] == '/')
				iPathInfo = iPathInfo.Substring(1);

			_trace.traceText("iPathInfo = " + iPathInfo);

			ServletRequestInfo reqInfo = new ServletRequestInfo(iRequest, iSession, iPathInfo);

			_trace.traceText("_request.getMethod() = " + reqInfo._request.getMethod());

			if (!parsePathInfo(reqInfo))
			{
				_trace.traceText("invalid path info: " + iPathInfo);
				writeError(reqInfo, "Message.ServletError");
				return ;
			}

			URL url = getURL(reqInfo);
			// A redirect ends the request before any header is set or data is sent.
			if (url != null)
			{
				// Send directly the relative URL
				reqInfo._request.sendFullRedirect(url.ToString());
				return ;
			}

			System.String mimeType = getMimeType(reqInfo);
			_trace.traceText("mimeType = " + mimeType);
			// A null MIME type leaves the content type unset.
			if (mimeType != null)
				reqInfo._request.setContentType(mimeType);

			System.String fileName = getFilename(reqInfo);
			_trace.traceText("fileName = [" + fileName + "]");

			// Without a file name no Content-disposition header is sent, but the data still is.
			if (fileName != null)
			{
				fileName = encodeFileName(fileName);
				_trace.traceText("fileName encoded = [" + fileName + "]");
				if (forceDownload(reqInfo))
					reqInfo._request.setHeader("Content-disposition", "attachment; filename=" + fileName);
				else
					reqInfo._request.setHeader("Content-disposition", "inline; filename=" + fileName);
			}
			// Data goes out last, after the content type and disposition headers are set.
			sendData(reqInfo);
		}



		/// <summary> Encode a string to a UTF-8, safe for an http request.
		/// 
		/// </summary>
		/// <param name="iString">Original string.
		/// </param>
		/// <returns> Encoded string
		/// </returns>
		private static System.String encodeFileName(System.String iString)
		{
			// Characters below 128 are copied unchanged. Every other character becomes its UTF-8
			// bytes, each written as % and two uppercase hex digits.
			try
			{
				char[] chars = iString.ToCharArray();
				System.Text.StringBuilder buffer = new System.Text.StringBuilder(Math.Max(iString.Length * 2, 128));
				for (int i = 0; i < chars.Length; i++)
				{
					if (chars[i] < 128)
						buffer.Append(chars[i]);
					else
					{
						// get chars in UTF-8 format
						sbyte[] chars2 = com.ms.vjsharp.lang.StringImpl.getBytes(new System.String(chars, i, 1), "UTF-8");
						for (int j = 0; j < chars2.Length; j++)
						{
							// The byte is a signed sbyte, so a value like 0xC3 (-61) gives
							// "ffffffc3". Keeping the last two digits and uppercasing turns é
							// (bytes C3 A9) into "%C3%A9".
							System.String hexChars = java.lang.Integer.toHexString(chars2[j]);
							if (hexChars.Length == 1)
								hexChars = "0" + hexChars;
							else if (hexChars.Length > 2)
								hexChars = hexChars.Substring(hexChars.Length - 2);
							buffer.Append('%');
							buffer.Append(hexChars.ToUpper());
						}
					}
				}
				return buffer.ToString();
			}
			catch (java.io.UnsupportedEncodingException amue)
			{
				// If UTF-8 is not available, the name is returned unencoded.
				amue.printStackTrace(java.lang.System.@out);
				return iString;
			}
		}

		/* (non-Javadoc)
		* @see com.quavanex.catjsystem.CATServlet#writeError(...)
		*/
		public virtual void  writeError(ServletRequestInfo iRequestInfo, System.String iTitleKey)
		{
			// try-catch handles any IOException
			// during the normal rendering process
			try
			{
				// Looks up the session's command window, stacks a message box on it and renders
				// that window's frame into the response.
				CATHTMLSessionManager sessMgr = (CATHTMLSessionManager) CATSessionManager.getSessionManager(iRequestInfo._session);
				System.String titleKey = null;
				CATDocumentManager docMgr = sessMgr.getCommandWindow(titleKey);
				_trace.traceText("docMgr = " + docMgr);

				// Without a command window nothing is written to the response.
				if (docMgr == null)
					return ;

				// Stack an message box on the document manager.


				System.Text.StringBuilder messageBody = new System.Text.StringBuilder();

				// The message box is stacked before rendering, so the rendered page includes it.
				docMgr.stack("lcaMessageBox", messageBody.ToString());

				_trace.traceText("_name = " + getName());

				CATHTMLRenderer renderer = (CATHTMLRenderer) sessMgr.getJdgFrame(docMgr);

				_trace.traceText("renderer = " + renderer);

				if (renderer == null)
					return ;

				System.String servletURI = iRequestInfo._request.getRequestURI();
				_trace.traceText("servletURI = " + servletURI);

				renderer.render(iRequestInfo._request.getOutput(), servletURI, iRequestInfo._request.getParameters());
			}
			catch (java.io.IOException ioe)
			{
				// Rendering I/O errors are only traced, so request returns normally after them.
				_trace.traceText(ioe.getMessage());
			}
		}
	}
}
