// The "hcb" servlet behind asynchronous refresh method 1: a hidden frame of the page polls it with
// the frame's form ID; it answers a page that reloads the dialog's page once a listened dialog of
// the session asked for a refresh, and polls again otherwise.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	public class CATHTMLCallbackServlet : CATServlet
	{
		private const string LISTENED = "CATJDialog.CallbackChanged";

		/// <summary>Marks the session as changed when the dialog's content, state or selection changes.</summary>
		public static void listen(CATDialog iDialog)
		{
			Listener listener = new Listener();
			iDialog.addCallback(CATPrivate._refreshContent, listener, "onChange", null);
			iDialog.addCallback(CATPrivate._refreshState, listener, "onChange", null);
			iDialog.addCallback(CATPrivate._refreshSelection, listener, "onChange", null);
		}

		public class Listener
		{
			public virtual void onChange(CATDialog iDialog, CATNotification iNotification, object iData)
			{
				iDialog.getSession().setVolatileProperty(LISTENED, "true");
			}
		}

		public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			bool changed = iSession.getVolatileProperty(LISTENED) != null;
			iSession.removeVolatileProperty(LISTENED);
			iRequest.setContentType("text/html; charset=UTF-8");
			java.io.PrintWriter w = iRequest.getWriter();
			w.print("<html><body><script language=Javascript>\n");
			if (changed)
				w.print("parent.location.reload(true);\n");
			else
				w.print("setTimeout(\"window.location.reload(true)\",2000);\n");
			w.print("</script></body></html>\n");
			w.flush();
		}
	}
}
