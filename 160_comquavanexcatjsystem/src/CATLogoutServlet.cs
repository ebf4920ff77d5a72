using System;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// Ends the caller's session in the session manager (its CATSESSION row goes), then sends the browser to the ClientRequestHandler parameter when given (to start
	/// again), else writes the logout page (environment value CATLogOutPage under CATInstallPath).
	/// </summary>
	public class CATLogoutServlet : CATServlet
	{
		public const string NAME = "logout";

		/// <summary>The URL that logs the session out: iCloseWindow closes the browser window, iMessage is shown,
		/// iClientRequestHandler is where the browser goes next, iTarget the window (1 the top one).</summary>
		public static string getUrlToLogoutServlet(CATSession iSession, bool iCloseWindow, string iMessage, string iClientRequestHandler, int iTarget)
		{
			string url = CATServletManager.getURI(iSession, NAME) + "?Target=" + iTarget;
			if (iCloseWindow)
				url += "&CloseWindow=true";
			if (iMessage != null)
				url += "&Message=" + Uri.EscapeDataString(iMessage);
			if (iClientRequestHandler != null)
				url += "&ClientRequestHandler=" + Uri.EscapeDataString(iClientRequestHandler);
			return url;
		}

		public static string getUrlToLogoutServlet(CATSession iSession, bool iCloseWindow, string iMessage, string iClientRequestHandler)
		{
			return getUrlToLogoutServlet(iSession, iCloseWindow, iMessage, iClientRequestHandler, 1);
		}

		public override void requestGet(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			CATServletManager manager = getManager();
			if (iSession != null && manager != null && manager.getSessionManager() != null)
				manager.getSessionManager().end(iSession);
			else if (iSession != null)
				iSession.close();
			string next = iRequest.getParameter("ClientRequestHandler");
			if (next != null)
			{
				iRequest.sendRedirect(next);
				return;
			}
			iRequest.setContentType("text/html");
			java.io.PrintWriter w = iRequest.getWriter();
			java.io.File page = getEnv() == null ? null : CATUtilities.searchFile(getEnv().getValue("CATInstallPath", null), getEnv().getValue("CATLogOutPage", "resources/HTML/CATJDialogLogOut.html"));
			if (page != null)
				w.print(System.IO.File.ReadAllText(page.getPath()));
			else
			{
				string message = iRequest.getParameter("Message");
				w.print("<html><body>" + (message == null ? "" : System.Net.WebUtility.HtmlEncode(message)) + "</body></html>");
			}
			if ("true".Equals(iRequest.getParameter("CloseWindow")))
				w.print("<script language=Javascript>window.close();</script>");
			w.flush();
		}

		public override void requestPost(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			requestGet(iPathInfo, iSession, iRequest);
		}
	}
}
