/*
 * Handles web requests for the dialog application by rendering whole HTML pages. request hands off
 * to renderPage, which builds a full-page document writer, runs the matching servlet's
 * processRequest on it and then writes the page with the servlet's URI as the post-back target. If
 * anything is thrown, an escaped error page with the stack trace is written instead.
 * processRequest finds the session manager stored in the session or creates it, turns the request
 * parameters into notifications, flushes them between the before-processing and end-of-processing
 * hooks, and renders the frame's root dialog into the writer.
 */
namespace com.quavanex.catjdialog.catjdghtml {
	using CATIMonitor=com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using CATSession=com.quavanex.catjsystem.CATSession;
	using CATServlet=com.quavanex.catjsystem.CATServlet;
	using CATServletRequest=com.quavanex.catjsystem.CATServletRequest;
	using IOException=java.io.IOException;
	using OutputStream=java.io.OutputStream;
	using PrintStream=java.io.PrintStream;
	using StringWriter=java.io.StringWriter;
	using PrintWriter=java.io.PrintWriter;
	using StringTokenizer=java.util.StringTokenizer;
	using CATLogoutServlet=com.quavanex.catjsystem.CATLogoutServlet;
	using CATServletManager=com.quavanex.catjsystem.CATServletManager;
	using CATRuntimeError=com.quavanex.catjsystem.CATRuntimeError;
	using System;

/** 
 * Root servlet implementation for CATIA Web applications
 *
 * @see
 * com.quavanex.catjdialog.CATHTMLSessionManager
 * @see
 * com.quavanex.catjdialog.CATDocumentManager
 */
	public class CATHTMLServlet:CATServlet {
		private static CATIMonitor _trace=com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().getMonitor("CATJDialog.CATHTML");
		private static java.lang.Throwable THEME_INIT_ERROR=null;
		/** 
		 * Processes a client request from a portal
		 */
		public override void request(System.String iPathInfo, CATSession iSession, CATServletRequest iReq) {
			renderPage(this, iPathInfo, iSession, iReq);
		}

		/// <summary>
		/// Runs the servlet's processRequest on a full-page writer and sends the page it wrote, posting
		/// back to the same URI; an error gives the error page.
		/// </summary>
		internal static void renderPage(CATServlet iServlet, System.String iPathInfo, CATSession iSession, CATServletRequest iReq) {
			// The writer only gathers output. Nothing reaches the response until processRequest
			// returns normally, so a failure leaves no half-written page.
			com.quavanex.catjdialog.catjdghtml.impl.CATDocWriterImpl docWriter=new com.quavanex.catjdialog.catjdghtml.impl.CATDocWriterImpl(iSession, iReq.getBrowserProperties(), com.quavanex.catjdialog.catjdghtml.impl.CATDocWriterImpl.FULLPAGE_MODE);
			try {
				// The order of the type checks matters: any servlet that is neither a
				// CATHTMLServlet nor a CATMenuServlet is cast to CATTreeServlet.
				if (iServlet is CATHTMLServlet)
					((CATHTMLServlet)iServlet).processRequest(iPathInfo, iSession, iReq, docWriter);
				else if (iServlet is CATMenuServlet)
					((CATMenuServlet)iServlet).processRequest(iPathInfo, iSession, iReq, docWriter);
				else
					((CATTreeServlet)iServlet).processRequest(iPathInfo, iSession, iReq, docWriter);
			}
			catch (java.lang.Throwable e) {
				iReq.setContentType("text/html; charset=UTF-8");
				// writeStackTrace is an instance method, so a throwaway instance is created to
				// call it from this static method. Whatever the document writer had collected is
				// dropped.
				new CATHTMLServlet().writeStackTrace(e, iReq.getOutput());
				return;
			}
			iReq.setContentType("text/html; charset=UTF-8");
			PrintWriter writer=iReq.getWriter();
			// The page posts back to the servlet URI followed by the path info. For example, a URI
			// of "/app/main" and path "/x" give "/app/main/x"; a null path adds nothing.
			docWriter.renderHTMLDocument(writer, CATServletManager.getURI(iSession, iServlet.getName())+(iPathInfo??""));
			writer.flush();
		}

		public virtual void processRequest(System.String iPathInfo, CATSession iSession, CATServletRequest iReq, com.quavanex.catjdialog.catjdghtml.impl.CATDocWriterImpl docWriter) {
			// ReInit removes the stored session manager and clears cached NLS. The lookup just
			// below then returns null, so a fresh manager is built during this same request.
			if (iReq.getParameter("ReInit")!=null) {
				iSession.removeProperty("CATJDialog.CATSessionManager");
				CATSession.flushNLS();
			}
			CATHTMLSessionManager sessionManager=(CATHTMLSessionManager)CATSessionManager.getSessionManager(iSession);
			com.quavanex.catjdialog.catjdghtml.impl.CATIJdgFrame window=null;
			// First request ?
			if (sessionManager==null) {
				// Timeout by request from portal
				if (iReq.getParameter("JdgFrame")!=null) {
					// Having no manager while the request still names a JdgFrame means the page
					// outlived its session state. The page only redirects the top window to the
					// logout URL and does no event processing.
					System.String url=CATLogoutServlet.getUrlToLogoutServlet(iSession, false, null, null, 1);
					_trace.traceText("Session timeouted. Redirect to :"+url);
					docWriter.includeScript("CATJDialog.js");
					docWriter.addBodyEventHandler("onLoad", "Jdg_redirect('"+url+"',top);", false);
					return ;
				}
				// evPortalEventTransformer problem (race condition)
				// -> send a hidden message to the portal to ask to refresh these regions and discard the current request
				if (CATHTMLSessionManager.hasPriorClientRequest(iSession, iPathInfo, iReq.getParameters(), docWriter))
					return ;
				// Create root element
				window=com.quavanex.catjdialog.catjdghtml.impl.CATJdgFrameImpl.newMainWindow();
				sessionManager=new CATHTMLSessionManager(iSession, window, iReq.getBrowserProperties(), 1);
				CATSessionManager.setSessionManager(iSession, sessionManager);
				// The root document manager is created and attached to the new frame here, because
				// window.getRoot below reads it.
				CATDocumentManager root=sessionManager.newCommandWindowCreated(null, false);
				window.setRoot(root);
				_trace.traceText("CATSessionManager created: "+sessionManager);
			}
			else {
				_trace.traceText("CATSessionManager found: "+sessionManager);
				// For an existing session the frame is chosen by the JdgFrame parameter, which may
				// be absent from the request.
				window=sessionManager.getJdgFrame(iReq.getParameter("JdgFrame"));
			}
			// Translate input message from request
			CATDialog rootDialog=window.getRoot();
			CATNotificationList notificationList=new CATNotificationList();
			// The final argument asks for the parameters to be decoded. Resulting notifications
			// are queued in the list and only run at flush, between the two hooks.
			sessionManager.translateMessage(window, iPathInfo, null, iReq.getParameters(), notificationList, true);
			CATPrivate.fireBeforeEventProcessing(iSession, notificationList);
			notificationList.flush();
			CATPrivate.fireEndOfEventProcessing(iSession);
			// Rendering
			sessionManager.render(window, rootDialog, docWriter, iPathInfo, iReq.getParameters());
		}

		private void writeStackTrace(java.lang.Throwable e, OutputStream iOutput) {
			PrintStream writer=new PrintStream(iOutput);
			writer.println("<html>\n");
			writer.println("<head>\n");
			writer.println("<title>System Error</title>\n");
			writer.println("</head>\n");
			writer.println("<body bgcolor='#FFFFFF' style='font-family: Verdana' text='#192c8f'>\n");
			// A CATRuntimeError reports its details, component and class. Any other throwable
			// shows its message, or its type name when the message is null.
			CATRuntimeError cre=(!(e is CATRuntimeError))?null:(CATRuntimeError)e;
			if (cre!=null) {
				writer.println("<h3 style='color: #AA5500;'>"+escapeHtml(cre.getMessageDetails())+"</h3>\n");
				writer.println("Error detected by component : "+escapeHtml(cre.getComponent())+"<BR>");
				writer.println("Error type : "+escapeHtml(cre.getMessageClass())+"<P>");
			}
			else {
				writer.println("<h3 style='color: #990000;'>"+escapeHtml(e.getMessage()!=null?e.getMessage():e.GetType().FullName)+"</h3>\n");
				writer.println("Exception type : "+escapeHtml(e.GetType().FullName)+"<BR>");
			}
			StringWriter sw=new StringWriter();
			PrintWriter pw=new PrintWriter(sw);
			e.printStackTrace(pw);
			pw.close();
			StringTokenizer tokenizer=new StringTokenizer(sw.ToString(), "\n");
			if (cre==null) {
				// The first line of the printed trace is the exception header, not a frame, so it
				// is skipped.
				if (tokenizer.hasMoreElements())
					tokenizer.nextElement();
				while (tokenizer.hasMoreElements()) {
					System.String line=tokenizer.nextToken().Trim();
					if (line.StartsWith("at ")) {
						line=line.Substring(3);
						writer.println("Exception thrown in :<BR><A style='color: #990000;'>"+escapeHtml(line)+"</A><P>");
						break;
					}
				}
				// The first pass used up the tokenizer, so it is rebuilt for the full frame list.
				tokenizer=new StringTokenizer(sw.ToString(), "\n");
			}
			writer.println("Stack trace :<BR><UL>");
			if (tokenizer.hasMoreElements())
				tokenizer.nextElement();
			while (tokenizer.hasMoreElements()) {
				System.String line=tokenizer.nextToken().Trim();
				if (line.StartsWith("at "))
					line=line.Substring(3);
				else
					continue;
				// The visible list stops at the reflection or HttpServlet.service frames, hiding
				// container internals. The full trace remains in the hidden PRE block below.
				if (line.IndexOf("java.lang.reflect.Method.invoke")>=0)
					break;
				if (line.IndexOf("javax.servlet.http.HttpServlet.service")>=0)
					break;
				writer.println("<LI>"+escapeHtml(line)+"</LI>");
			}
			writer.println("</UL>");
			writer.println("<A style='text-decoration: underline; cursor: hand;' onClick='stack.style.visibility=\"visible\";'>Show Full Stack</A><BR><PRE id=stack style='visibility: hidden;'>");
			writer.print(escapeHtml(sw.ToString()));
			writer.println("</PRE></BODY></HTML>\n");
			writer.flush();
			// Besides the HTML page, the trace also goes to standard error.
			e.printStackTrace();
		}

		private static System.String escapeHtml(System.Object iText) {
			System.String text=System.Convert.ToString(iText);
			if (text==null)
				return "";
			// Ampersands are replaced first so the entities added by later replacements are not
			// escaped again. For example, "a<b" becomes "a&lt;b".
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
		}

		private void renderWaitAndRefresh(CATHTMLDocumentWriter writer, int millis) {
			writer.writeln("<script language=Javascript>\n");
			// The page reloads itself from the server, bypassing the cache, after millis
			// milliseconds.
			writer.writeln("setTimeout(\"window.location.reload(true)\","+millis+");\n");
			writer.writeln("</script>\n");
			writer.writeln("</html>\n");
		}
	}
}
