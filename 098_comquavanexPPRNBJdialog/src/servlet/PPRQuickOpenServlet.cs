using System;

using java.util;
using java.net;

using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using CATSessionManager = com.quavanex.catjdialog.CATSessionManager;
using com.quavanex.catjdialog.catjdghtml.impl;

namespace com.quavanex.PPRNBJdialog.servlet
{
	/// <summary>
	/// Summary description for PPRQuickOpenServlet.
	/// </summary>
	public class PPRQuickOpenServlet:CATServlet
	{
		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace=com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().getMonitor("PPRNBJdialog.PPRQuickOpenServlet");

		/// <summary>
		/// Opens the portal of the session on its home page (parameters Application, HomePage), or with
		/// Command (and Document) activates that command in it, then sends the browser to the portal page.
		/// </summary>
		public override void request(System.String iPathInfo, CATSession iSession, CATServletRequest iRequest)
		{
			CATDocumentManager docMgr = getDocumentManager(iSession, iRequest);
			CATDocumentManager portal = getPortalDocumentManager(iSession, docMgr, iRequest.getParameter("Application"), iRequest.getParameter("HomePage"));
			System.String command = iRequest.getParameter("Command");
			if (command != null && portal != null)
				portal.activate(command, iRequest.getParameter("Document"));
			iRequest.sendRedirect(CATServletManager.getURI(iSession, "html"));
		}

		private static CATDocumentManager getDocumentManager(CATSession iSession, CATServletRequest iRequest) 
		{
		// Get Session Manager
		CATHTMLSessionManager sessMgr = (CATHTMLSessionManager) CATSessionManager.getSessionManager(iSession);
		CATJdgFrameImpl frame = null;
	
		// No Session create a new one
		if ( sessMgr==null ) {
			frame = CATJdgFrameImpl.newMainWindow();
			sessMgr = new CATHTMLSessionManager(iSession, frame, iRequest.getBrowserProperties(), CATHTMLSessionManager.HTML_DOCMGR_FRAME);
			CATSessionManager.setSessionManager(iSession, sessMgr);
		    if (_trace.isTracing(com.quavanex.catjsystem.catjsymonitor.CATMDLTrace_CIT.DEBUG)) {
            	_trace.traceText("CATSessionManager created: " + sessMgr);
			}
		}
        else {
		    if (_trace.isTracing(com.quavanex.catjsystem.catjsymonitor.CATMDLTrace_CIT.DEBUG)) {
            	_trace.traceText("CATSessionManager found: " + sessMgr);
			}
        }

		// Get Existing Command Window.
		CATDocumentManager docMgr = sessMgr.getCommandWindow(null);
		// No Command Window, create a new one
		if ( docMgr == null ) {
			docMgr = sessMgr.newCommandWindowCreated(null, false);
			// frame is set only when a session manager was created here, so the root is attached
			// only to a new window.
			if ( frame!=null )
				frame.setRoot(docMgr);

            if ( _trace.isTracing(com.quavanex.catjsystem.catjsymonitor.CATMDLTrace_CIT.DEBUG) )
                _trace.traceText("CATDocumentManager created: " + docMgr);
		}
        else if ( _trace.isTracing(com.quavanex.catjsystem.catjsymonitor.CATMDLTrace_CIT.DEBUG) ) {
            _trace.traceText("CATDocumentManager found: " + docMgr);
		}

		return docMgr;
		}


		private static CATDocumentManager getPortalDocumentManager(CATSession iSession, CATDocumentManager docMgr, System.String iApplication, System.String iHomePage) 
		{
		CATDialog activeCommand = docMgr.getActiveCommand();

		CATDocumentManager volatileDocMgr = docMgr;

		// Affiche la page de l'application si on n'a pas de command active
		if ( activeCommand != null ) {
            if ( _trace.isTracing(com.quavanex.catjsystem.catjsymonitor.CATMDLTrace_CIT.DEBUG) )
                _trace.traceText("Active Command:" + activeCommand.getName());
		    if ( activeCommand is CATDocumentManager ) {
		      volatileDocMgr = (CATDocumentManager) activeCommand;
		    }
			else {
 				CATMessageCatalog msgCat = iSession.getMessageCatalog();

        		System.String activeCommandTitle = msgCat.get("PPRQuickOpen", "ActiveCommandExit.Title");
        		if ( activeCommandTitle == null )
          			activeCommandTitle = "Quit Active Command.";
        		System.String activeCommandDetails = msgCat.get("PPRQuickOpen", "ActiveCommandExit.Details");
        		if ( activeCommandDetails == null )
          			activeCommandDetails = "Quit the current page before performing a new action!";

				//Display a Message confirmation to ask user if he want to get inside the existing app.
	    		docMgr.MessageBox(activeCommandTitle, activeCommandDetails, CATDocumentManager.CONFIRMATION);
        	}
		}
		else {
			// A null home page falls back to a fixed name, so the activate branch always runs
			// here.
			if ( iHomePage==null )
				iHomePage = "ENOVIA3dcom";
			if ( iHomePage!=null)
			{
                if ( _trace.isTracing(com.quavanex.catjsystem.catjsymonitor.CATMDLTrace_CIT.DEBUG) )
                    _trace.traceText("activate home page:" + iHomePage);
				// The cast assumes the activated page is a document manager; anything else throws.
				volatileDocMgr = (CATDocumentManager) docMgr.activate(iHomePage, null);
			}
		}

		return volatileDocMgr;
		}
	}
}
