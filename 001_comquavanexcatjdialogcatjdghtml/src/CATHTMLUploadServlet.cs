/*
 * After an upload, sends the browser back to the page it came from. The frame is resolved from the
 * "JdgFrame" parameter in the path info through the session manager. The redirect goes to that
 * frame's full URL, or to the "FromURL" parameter when the frame has none.
 */
namespace com.quavanex.catjdialog.catjdghtml
{

	using CATIUploader = com.quavanex.catjsystem.CATIUploader;
	using CATServletRequest = com.quavanex.catjsystem.CATServletRequest;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATUploadServlet = com.quavanex.catjsystem.CATUploadServlet;
	using CATTrace = com.quavanex.catjsystem.CATTrace;
	using CATIJdgFrame = com.quavanex.catjdialog.catjdghtml.impl.CATIJdgFrame;

	public class CATHTMLUploadServlet : CATUploadServlet
	{
		private static CATTrace _trace = new CATTrace("CATHTMLUploadServlet");

		public override void requestRender(CATIUploader iUploader, string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			_trace.println("requestRender(" + iUploader + ") - params: " + iRequest.getParameters());

			if (iUploader == null)
				return;

			CATHTMLSessionManager iSessionManager = (CATHTMLSessionManager) CATSessionManager.getSessionManager(iSession);
			string frameURI = CATUploadServlet.getParameter(iPathInfo, "JdgFrame");
			// getJdgFrame falls back to the top window for a null or unmatched path, and to the
			// last matched frame for a partial one.
			CATIJdgFrame iFrame = iSessionManager.getJdgFrame(frameURI);

			string redirectTo = iFrame.getFullURL();
			if (redirectTo == null)
				redirectTo = CATUploadServlet.getParameter(iPathInfo, "FromURL");

			_trace.println("Redirect to: " + redirectTo);
			iRequest.sendFullRedirect(redirectTo);
		}
	}
}
