namespace com.quavanex.catjdialog.catjdghtml {
	using CATIMonitor=com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using CATSession=com.quavanex.catjsystem.CATSession;
	using CATBrowserProperties=com.quavanex.catjsystem.CATBrowserProperties;
	using CATRuntimeError=com.quavanex.catjsystem.CATRuntimeError;
	using CATLogoutServlet=com.quavanex.catjsystem.CATLogoutServlet;
	using System;
	using Hashtable=java.util.Hashtable;

/** 
 * This class provides the methods to use CATHTMLOutputStream and
 * CATDialog commands to implement an <b>IBM Websphere portlet</b>
 */
	public class CATHTMLPortletHelper {
		/// <summary>
		/// Never assigned in the shown code, so trace() depends on it being set elsewhere before
		/// any helper method runs.
		/// </summary>
		private static CATIMonitor _trace=com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().getMonitor("CATJDialog.CATHTML");
		private static void trace(System.String iMessage) {
			_trace.traceText(iMessage);
		}

		/** 
		 * The portal type is unknown, set the default behaviour.
		 */
		public const int WP_PORTALTYPE=16;

		/** 
		 * The portal type is WP6.0, use XHTML serializer
		 */
		public const int SPS_PORTALTYPE=32;

		/** 
		 * The portal type is IBM or WAS (websphere)
		 */
		public const int IBM_WPAPI=64;

		/** 
		 * The portal type is a standard JSR-168 portal
		 */
		public const int JSR168_WPAPI=128;


		/** 
		 * Initializes the portal session <code>iSession</code>.
		 * If an error occures, a CATRuntimeError is thrown.
		 * @param iUserAgent the portal client browser "user agent"
		 * @exception CATRuntimeError error occures during the initialization.
		 * @see com.ibm.websphere.portal.Portlet.getPortletRequest
		 */
		public static void initPortalSession(CATSession iSession, int iPortalType, System.String iUserAgent) {
			// Idempotent per session: a second call only traces and keeps the existing manager, so
			// a different user agent or portal type passed later has no effect.
			CATHTMLSessionManager sessionManager=(CATHTMLSessionManager)CATSessionManager.getSessionManager(iSession);
			if (sessionManager==null) {
				com.quavanex.catjdialog.catjdghtml.impl.CATJdgFrameImpl rootWindow=com.quavanex.catjdialog.catjdghtml.impl.CATJdgFrameImpl.newMainWindow();
				CATBrowserProperties bprop=CATBrowserProperties.get(iUserAgent);
				// The flag value ORs 2 into the caller's portal type bits (16, 32, 64 or 128), so
				// both survive; the servlet path passes 1 instead.
				sessionManager=new CATHTMLSessionManager(iSession, rootWindow, bprop, (2 | iPortalType));
				CATSessionManager.setSessionManager(iSession, sessionManager);
				trace("SessionManager created: "+sessionManager+" - user agent :"+iUserAgent);
			}
			else {
				trace("SessionManager already exists: "+sessionManager);
			}
		}

		/** 
		 * Called during the destroyComponent life cycle method
		 */
		public static void destroyPortlet(CATSession session, System.String iPortletID) {
		}

		/** 
		 * Translates the URL Query String for the portlet called <code>iPortletID</code>.
		 * @param iParameters HashTable of parameters encoded in the URL Query String.
		 */
		[Obsolete]
		public static void translateMessage(CATSession iSession, System.String iPortletID, Hashtable iParameters) {
			translateMessage(iSession, iPortletID, iParameters, false);
		}

		/** 
		 * Translates iParameters in type. 
		 * @param iSession the session in which the command is active. <strong>Must be non null.</strong>
		 * @param iPortletID the identifier of the portlet the command is attached to
		 * @param iParameters request parameters
		 * @exception CATRuntimeError translate error: invalid parameter syntax, internal error
		 */
		public static void translateMessage(CATSession iSession, System.String iPortletID, Hashtable iParameters, bool iDecodeParams) {
			trace("Portlet ["+iPortletID+"]: translateMessage("+iParameters+")");
			CATHTMLSessionManager sessionManager=(CATHTMLSessionManager)CATSessionManager.getSessionManager(iSession);
			if (sessionManager==null) {
				trace("ERROR: session manager not found!");
				return ;
			}
			CATDocumentManager win=sessionManager.getCommandWindow(iPortletID);
			if (win==null) {
				trace("ERROR: document manager '"+iPortletID+"' not found!");
				return ;
			}
			com.quavanex.catjdialog.catjdghtml.impl.CATIJdgFrame rootWin=sessionManager.getTopWindow(null);
			CATNotificationList notificationList=new CATNotificationList();
			// The notifications collected during translation are only fired by flush(), after the
			// whole parameter set has been applied.
			sessionManager.translateMessage(rootWin, null, iPortletID, iParameters, notificationList, iDecodeParams);
			notificationList.flush();
			// Saved for render(), which reads sTop, sLeft and sDivPos back from this key; an early
			// return above leaves the previous value in place.
			iSession.setVolatileProperty("JDialog.Req."+iPortletID, iParameters);
			trace("Portlet ["+iPortletID+"]: end of translateMessage()");
		}

		/** 
		 * Renders the current state of the CATIA's Web page.
		 * @param session the session in which CATIA runs
		 * @param iPorletID the identifier of the portlet
		 * @param iWriter The character stream writer on which you wish to render
		 * @param iActionURI
		 * @param iMinWidth minimum width to render
		 * @param iMinHeight minimum height to render
		 * @exception IOException
		 */
		public static void render(CATSession session, System.String iPortletID, java.io.Writer iWriter, System.String iActionURI, int iMinWidth, int iMinHeight) {
			trace("Portlet ["+iPortletID+"]: render()");
			CATHTMLSessionManager sessionManager=(CATHTMLSessionManager)CATSessionManager.getSessionManager(session);
			if (sessionManager==null) {
				trace("ERROR: session manager not found!");
				return ;
			}
			CATDocumentManager win=sessionManager.getCommandWindow(iPortletID);
			if (win==null) {
				trace("ERROR: document manager '"+iPortletID+"' not found!");
				return ;
			}
			// A terminated dialog renders only the closed message and never reaches the session
			// manager's render.
			if (win.isTerminated()) {
				trace("document manager is terminated.");
				renderClosePortlet(iWriter);
				iWriter.flush();
				return ;
			}
			Hashtable renderHash=new Hashtable();
			// Clamped to at least 10, so a zero or negative minimum becomes "10"; the unclamped
			// values still go to renderHTMLDocument below.
			renderHash.put("wWidth", System.Convert.ToString(System.Math.Max(iMinWidth, 10)));
			renderHash.put("wHeight", System.Convert.ToString(System.Math.Max(iMinHeight, 10)));
			// These are the parameters stored by translateMessage for this portlet; if no request
			// was translated yet, only the size entries are passed.
			Hashtable requestParams=(Hashtable)session.getVolatileProperty("JDialog.Req."+iPortletID);
			if (requestParams!=null) {
				System.String top=(System.String)requestParams.get("sTop");
				if (top!=null) {
					renderHash.put("sTop", top);
				}
				System.String left=(System.String)requestParams.get("sLeft");
				if (left!=null) {
					renderHash.put("sLeft", left);
				}
				System.String sDivPos=(System.String)requestParams.get("sDivPos");
				if (sDivPos!=null) {
					renderHash.put("sDivPos", sDivPos);
				}
			}
			com.quavanex.catjdialog.catjdghtml.impl.CATIJdgFrame rootWin=sessionManager.getTopWindow(null);
			// The writer is cached in the session, so every portlet rendered in that session
			// shares one instance.
			com.quavanex.catjdialog.catjdghtml.impl.CATDocWriterImpl writer=getSharedDocWriter(session, sessionManager.getBrowser());
			// A null action URI renders the element under the name "0" instead of the portlet
			// identifier.
			System.String winName=iActionURI!=(System.Object)null?iPortletID:"0";
			writer.newElement(iPortletID, winName);
			sessionManager.render(rootWin, win, writer, null, renderHash);
			writer.renderHTMLDocument(iWriter, iActionURI, iMinWidth, iMinHeight);
			iWriter.flush();
			trace("Portlet ["+iPortletID+"]: end of render()");
		}

		/** 
		 * Returns the title of CATIA's dialog associated to the portlet.
		 * @param session the session in which CATIA runs
		 * @param iPorletID the identifier of the portlet associated to the dialog tree
		 */
		public static System.String getTitle(CATSession session, System.String iPortletID) {
			trace("Portlet ["+iPortletID+"]: getTitle()");
			CATHTMLSessionManager sessionManager=(CATHTMLSessionManager)CATSessionManager.getSessionManager(session);
			if (sessionManager==null) {
				trace("ERROR: session manager not found!");
				return null;
			}
			CATDocumentManager win=sessionManager.getCommandWindow(iPortletID);
			if (win==null) {
				trace("ERROR: document manager '"+iPortletID+"' not found!");
				return null;
			}
			CATDialog rootDialog=win.getActiveCommand();
			// Returns the literal text "null", not a null reference, so renderTitle still writes
			// it; a real null means no manager or no window.
			if (rootDialog==null)
				return "null";
			else
				if (rootDialog is CATITitleDialog)
				return ((CATITitleDialog)rootDialog).getTitle();
			else
				return rootDialog.getNLS("Title", rootDialog.getName());
		}

		/** 
		 * Renders a title with the title of the current CATIA's Web page.
		 * @param session the session in which CATIA runs
		 * @param iPorletID the identifier of the portlet.
		 * @param iWriter The character stream writer on which you wish to render
		 * @exception IOException
		 */
		public static void renderTitle(CATSession session, System.String iPortletID, java.io.Writer iWriter) {
			System.String title=getTitle(session, iPortletID);
			if (title==null)
				return ;
			CATHTMLSessionManager sessionManager=(CATHTMLSessionManager)CATSessionManager.getSessionManager(session);
			// The title itself is written unescaped after the logo image.
			iWriter.write("<img align=absmiddle style='margin-right: 5;' src='"+sessionManager.getResourceURI("resources/graphic/portlet_logo.gif")+"'>");
			iWriter.write(title);
		}

		/** 
		 * Tells CATIA that the rendering phase is over.<BR>
		 * Should not be called by EJB 2.0.
		 */
		public static void endOfRendering(CATSession iSession, System.String iPortletID) {
			// Ends the session request; render and renderTitle do not call this themselves.
			iSession.endRequest();
		}


		private static com.quavanex.catjdialog.catjdghtml.impl.CATDocWriterImpl getSharedDocWriter(CATSession iSession, CATBrowserProperties iBrowser) {
			com.quavanex.catjdialog.catjdghtml.impl.CATDocWriterImpl docWriter=(com.quavanex.catjdialog.catjdghtml.impl.CATDocWriterImpl)iSession.getVolatileProperty("JdgDocWriter");
			if (docWriter!=null) {
				trace("Reuse Shared Document Writer (thread: "+java.lang.Thread.currentThread()+")");
				return docWriter;
			}
			else
				trace("Create a new Shared Document Writer (thread: "+java.lang.Thread.currentThread()+")");
			docWriter=new com.quavanex.catjdialog.catjdghtml.impl.CATDocWriterImpl(iSession, iBrowser, 1);
			iSession.setVolatileProperty("JdgDocWriter", docWriter);
			return docWriter;
		}

		private static void renderClosePortlet(java.io.Writer iWriter) {
			iWriter.write("This Portlet is closed.");
		}
	}
}
