/*
 * Serves an HTML page that hosts a Java viewer applet for one dialog viewer, picked by the
 * request's "uuid" parameter. request takes the dialog, renderer, rectangle and property table
 * that were stored in the current session under keys made from that id, and removes them. setOS
 * then sets the OS field from the browser's user agent, and getOSfolder reads that field, so setOS
 * must run first. The method builds an XML action script from the viewer's action or its edit-mode
 * readiness and merges it with default properties into the table. It then writes the applet markup
 * in one of two browser-specific forms.
 */
using System;
using java.util;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsylm;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjdialog.catjdghtml;
using CATSessionManager = com.quavanex.catjdialog.CATSessionManager;

namespace com.quavanex.enovwebviewerservices
{

public class ENOVWebViewerServlet : CATServlet
{

	/// <summary>
	/// Client platform codes. setOS stores one of them in OS, and getOSfolder maps it to a
	/// per-platform resource folder name.
	/// </summary>
	private const int OS_UNKNOWN = 0;
	private const int OS_WINDOWS = 1;
	private const int OS_SOLARIS = 2;
	private const int OS_AIX     = 3;
	private const int OS_HPUX    = 4;
	private const int OS_IRIX    = 5;

	/// <summary>
	/// Per-instance state that setOS writes and getOSfolder reads within one request.
	/// </summary>
	private int OS = OS_UNKNOWN;

	/// <summary>
	/// Thrown only by setOS when no platform keyword matches; request catches it and answers with
	/// an error page.
	/// </summary>
	private class UnknownOSException : java.lang.Exception
	{
		private ENOVWebViewerServlet outer = null;
		public UnknownOSException(ENOVWebViewerServlet outer)
		{
			this.outer = outer;
		}		
	}

	/// <summary>
	/// Matches lower-cased substrings in a fixed order, so the first hit wins. For example,
	/// "Mozilla/4.0 (Windows NT; HP)" gives OS_WINDOWS, because "windows" is tested before "hp". A
	/// null userAgent would fail at ToLower before any test.
	/// </summary>
	private void setOS(String userAgent)
	{
		String userAgentInLC = userAgent.ToLower();

		if (userAgentInLC.IndexOf("windows")!= -1)   	OS = OS_WINDOWS;
		else if (userAgentInLC.IndexOf("sun")!= -1)  	OS = OS_SOLARIS;
		else if (userAgentInLC.IndexOf("aix")!= -1)  	OS = OS_AIX;
		else if (userAgentInLC.IndexOf("hp")!= -1)   	OS = OS_HPUX;
		else if (userAgentInLC.IndexOf("irix")!= -1) 	OS = OS_IRIX;
		else
		{
			OS = OS_UNKNOWN;
			java.lang.System.err.println("ENOVWebViewerServlet - Unknown client OS : "+userAgent);	
			throw new UnknownOSException(this);
		}
	}

	/// <summary>
	/// Returns "" for OS_UNKNOWN. In request this is reached only after setOS has succeeded, so the
	/// folder is never empty there.
	/// </summary>
	private string getOSfolder()
	{
	  	switch(OS)
		{
			case (OS_WINDOWS)	: return "intel_a"; 
			case (OS_SOLARIS)	: return "solaris_a"; 
			case (OS_AIX)		: return "aix_a";
			case (OS_HPUX)		: return "hpux_b";
			case (OS_IRIX)		: return "irix_a";
			
			default				: return "";
		}
	}
	
	/// <summary>
	/// True when the session's license manager authorizes product "W3E.prd". request uses this to
	/// pick the "Advanced" toolbar file.
	/// </summary>
	private bool isAdvancedLicenseAuthorized(CATSession iSession)
	{
		CATLM lm = CATLicenseServer.getLM(iSession);
		CATLMContext lmContext = CATLicenseServer.getContext(iSession);
		return lm.isProductAuthorized(lmContext, "W3E.prd");
	}

	/// <summary>
	/// Returns with only an error log, and writes no response, when the request, the uuid, or any
	/// of the three session objects is missing.
	/// </summary>
	public override void request(String iPathInfo, CATSession iSession, CATServletRequest iRequest)
	{
		if (iRequest == null)
		{
			java.lang.System.err.println("ERROR ENOVWebViewerServlet : CATServletRequest NULL");				
			return;
		}	

		String id = iRequest.getParameter("uuid");

		if (id == null || id.Length == 0)
		{	
			java.lang.System.err.println("ERROR ENOVWebViewerServlet : Invalid ID");				
			return;
		}

		// Each object is stored under the uuid plus a type suffix, e.g. "abcCATDialog" for uuid
		// "abc".
		CATDialog 		catdialog 	    = (CATDialog)CATSession.getCurrentSession().getProperty(id+"CATDialog");
		CATHTMLRenderer	cathtmlrenderer = (CATHTMLRenderer)CATSession.getCurrentSession().getProperty(id+"CATHTMLRenderer");
		CATRect			catrect			= (CATRect)CATSession.getCurrentSession().getProperty(id+"CATRect");
		Hashtable		hashtable		= (Hashtable)CATSession.getCurrentSession().getProperty(id+"Hashtable");
		
		// The table is taken out of the session before the dialog check, so it is consumed even if
		// a later check returns early. A fresh table is used when none was stored.
		if (hashtable != null)
			CATSession.getCurrentSession().removeProperty(id+"Hashtable");
		else
			hashtable = new Hashtable(20);
			
		hashtable.put("ENOVIAKeepLicenseOnExit", "yes");
			
		if (catdialog == null)
		{
			java.lang.System.err.println("ERROR ENOVWebViewerServlet : Unable to get CATDialog");				
			return;
		}

		// Each stored object is removed only after its null check passes, so a failed check leaves
		// the later objects in the session.
		CATSession.getCurrentSession().removeProperty(id+"CATDialog");
		
		if (cathtmlrenderer == null)
		{
			java.lang.System.err.println("ERROR ENOVWebViewerServlet : Unable to get CATHTMLRenderer");				
			return;
		}

		CATSession.getCurrentSession().removeProperty(id+"CATHTMLRenderer");

		if (catrect == null)
		{
			java.lang.System.err.println("ERROR ENOVWebViewerServlet : Unable to get CATRect");				
			return;
		}

		CATSession.getCurrentSession().removeProperty(id+"CATRect");

		CATViewer cview = (CATViewer)catdialog;

		// The frame path for this viewer goes into the properties as "JSFrame".
		CATHTMLSessionManager	ahtmlsessionmanager = (CATHTMLSessionManager)(CATSessionManager.getSessionManager(iSession));
		CATHTMLFrame			ahtmlframe 			= ahtmlsessionmanager.getJdgFrame(cview);

		String path = ahtmlframe.getPath();

		hashtable.put("JSFrame", path);

		String name = cathtmlrenderer.getName(cview);

		iRequest.setContentType("text/html");

		java.io.PrintStream streamwriter = new java.io.PrintStream(iRequest.getOutput());

		// Stylesheet URI, the css servlet URI plus the theme name, used by every page variant
		// below.
		String cssURI = CATServletManager.getURI(iSession, "css") + "/" + CATTheme.getThemeName(iSession); 

		// An unrecognised user agent ends the request here with a small error page, before any
		// action script or properties are built.
		try
		{
			setOS(cathtmlrenderer.getBrowser().getUserAgent());			
		}
		catch (UnknownOSException)
		{
			streamwriter.println("<html>");

			streamwriter.println("<link rel='stylesheet' type='text/css' href='" + cssURI + "'>");
			
			streamwriter.println("<body>");

			streamwriter.println("<table border=0>");
			streamwriter.println("<tr>");

			streamwriter.println("<td>");				
			streamwriter.println("<img border=0 src='" + cathtmlrenderer.getIconURI("I_Msg_Error_Big.gif") + "'>");	
			streamwriter.println("</td>");
			
			streamwriter.println("<td>");
			streamwriter.println("<h2>Your Operating System is not supported.</h2>");
			streamwriter.println("</td>");

			streamwriter.println("</tr>");
			streamwriter.println("</table>");
			streamwriter.println("</body>");				

			streamwriter.println("</html>");
			
			streamwriter.flush();
			streamwriter.close();			
			
			return;
		}

		// Stays "" when no script applies, for example in edit mode with null descriptors.
		String autoAction		= "";
		CATViewerAction action	= cview.getAction();

		// Action in view mode
		if (action!=null)
		{
			// View mode: documents are escaped first and then loaded into the viewer after the
			// create or activate action.
			String[] sDocuments			= action.getDocuments();
			String[] sDocumentsParsed	= null;

			if (sDocuments.Length>0)
			{
				// Each ampersand becomes "&amp;amp;" because the document string is XML nested
				// inside the ENOVIAWebProperties value, which is itself XML, so it is unescaped
				// twice. For example, "a&b" is written as "a&amp;amp;b".
				sDocumentsParsed = new String[sDocuments.Length]; // escape & for nested XML
				for (int i = 0; i < sDocuments.Length; i++)
				{
					System.Text.StringBuilder strbuf = new System.Text.StringBuilder ();

					for (int j = 0; j < sDocuments[i].Length; j++)
					{
						char c = sDocuments[i][j];
						if (c == '&') 
							strbuf . Append ("&amp;amp;");
						else
							strbuf . Append (c);
					}

					sDocumentsParsed[i] = strbuf.ToString();
				}
			}
			
			// Open New 3D
			if (action.getType() == 0)
				autoAction =
				"<Action target=\\\"ENOVWebViewerManagerCmd\\\" "
				+ "archive=\\\"ENOVIAWebViewerManager\\\" "
				+	"global=\\\"yes\\\">"
				+ "<Create>3D</Create>"
				+	"</Action>";
			// Open New 2D
			else
			if (action.getType() == 1)
				autoAction =
				"<Action target=\\\"ENOVWebViewerManagerCmd\\\" "
				+ "archive=\\\"ENOVIAWebViewerManager\\\" "
				+	"global=\\\"yes\\\">"
				+ "<Create>2D</Create>"
				+	"</Action>";
			// Specific viewer activation action
			else	
				autoAction =
				"<Action target=\\\"ENOVWebViewerManagerCmd\\\" "
				+ "archive=\\\"ENOVIAWebViewerManager\\\" "
				+	"global=\\\"yes\\\">"
				+ "<Activate>" + action.getViewerID()	+"</Activate>"
				+	"</Action>";

			// Create a Viewer first and load new documents dynamically

			if (sDocumentsParsed!=null && sDocumentsParsed.Length>0)
			{
				// A second action with id 2 loads each escaped document in order, with Load ids 0,
				// 1, 2 and so on.
				autoAction +=
				"<Action id=\\\"2\\\" target=\\\"ENOVWebScriptableViewer\\\" "
				+	"archive=\\\"\\\">";

				for (int i = 0; i< sDocumentsParsed.Length; i++)
					autoAction +=
					"<Load id=\\\"" + i + "\\\">" + sDocumentsParsed[i] + "</Load>";

				autoAction +=
				"</Action>";
			}
			
		    // Scripts are appended verbatim after the generated actions.
		    String[] scripts = action.getScripts();
	        if (scripts != null)
	        {
	      		int nIndex=0;
	            for  (; nIndex < scripts.Length; nIndex++)
	            {
	            	autoAction = autoAction+ scripts[nIndex];
	        	}
	        }
		}
		else // Action in edit mode
		{
			// Edit mode: 3D takes priority over 2D, and only the first descriptor's viewer id is
			// activated.
			if ((cview.getViewerType() == 1 || cview is CAT3DViewer) && cview.isReadyFor3D())
			{
				CATViewerDescriptor[] d3 = cview.getDescriptors3D();
				if (d3!= null)
					autoAction =
					"<Action id=\\\"1\\\" target=\\\"ENOVWebViewerManagerCmd\\\" archive=\\\"ENOVIAWebViewerManager\\\" global=\\\"yes\\\">" +
					"<Activate>" + d3[0].getViewerID()	+ "</Activate>" +
					"</Action>";
				else
					java.lang.System.@out.println("!!! 3D desc null");
			}
			else if ((cview.getViewerType() == 2 || cview is CAT2DViewer) && cview.isReadyFor2D())
			{
				CATViewerDescriptor[] d2 = cview.getDescriptors2D();
				if (d2!= null)
					autoAction =
					"<Action id=\\\"1\\\" target=\\\"ENOVWebViewerManagerCmd\\\" archive=\\\"ENOVIAWebViewerManager\\\" global=\\\"yes\\\">" +
					"<Activate>" + d2[0].getViewerID()	+ "</Activate>" +
					"</Action>";
				else
				 	java.lang.System.@out.println("!!! 2D desc null");
			}
			else							
			{
				// A viewer ready for neither mode gets a logo-only page and no applet.
				streamwriter.println("<html>");
				
				streamwriter.println("<link rel='stylesheet' type='text/css' href='" + cssURI + "'>");
				
				streamwriter.println("<body style=\"margin:0\">");
				streamwriter.println("<table style='background: #FFFFFF;' width='100%' height='100%'>" +
													"<tr><td align=center><img border=0 src='"+ cathtmlrenderer.getIconURI("CATJDialogViewerLogo.jpg")+ "'></td></tr>"
													+ "</table>");
									
				streamwriter.println("</body>");
	
				streamwriter.println("</html>");
				
				streamwriter.flush();
				streamwriter.close();			
								
				return;
			}
		}
		
		int nBrowserType	= cathtmlrenderer.getBrowser().getType();
		
		String Server		= CATServletManager.getURI(catdialog.getSession(), "");
		
		// remove last '/'
		if (Server != null && Server.Length > 1) Server = Server.Substring(0, Server.Length - 1);

		String appletServer	= (String) catdialog.getSession().getProperty("HTTP.Server");
		// The applet base URL is the session's "HTTP.Server" property followed by the resource URI
		// from the environment.
		String appletURI	= catdialog.getSession().getEnv().getValue("CATDialogResourceURI", null);
		String appletURL	= appletServer + appletURI;
		
#region	  Properties
		
		String iProp="";
		// The generated script is placed in front of any script already in the table. The other
		// keys below get defaults only when they are absent.
		if ((iProp = (String) hashtable.get("ENOVIAWebScript")) != null)
			hashtable.put("ENOVIAWebScript",autoAction+iProp);
		else
			hashtable.put("ENOVIAWebScript",autoAction);

		if ((iProp = (String) hashtable.get("ENOVIAWebServerURL")) == null)
			hashtable.put("ENOVIAWebServerURL", Server);

		if ((iProp = (String) hashtable.get("ENOVIAWebServerArchive")) == null)
			hashtable.put("ENOVIAWebServerArchive", appletURL+"multios/"+getOSfolder()+"/");

		if ((iProp = (String) hashtable.get("ENOVIAWebVersion")) == null)
			hashtable.put("ENOVIAWebVersion", appletURL+"multios/"+getOSfolder()+"/ENOVIAWebViewerVersion.txt");

		if ((iProp = (String) hashtable.get("ENOVIAWebViewerID")) == null)
			hashtable.put("ENOVIAWebViewerID", cview.getUUID());
		
		String vvId = "";
		if (isAdvancedLicenseAuthorized(iSession)) vvId = "Advanced";

		if ((iProp = (String) hashtable.get("ENOVIAWebViewerToolbars") ) == null)
			hashtable.put("ENOVIAWebViewerToolbars", appletURL+"multios/ENOVIAWebViewerConfig/ENOVIAWebToolbarsModular"+vvId+".xml");
		else // Append Viewer Id only : if null this step should not have been reached
		if (iProp.EndsWith(".xml", StringComparison.Ordinal))	
		{
			// Inserts the license suffix before the extension, e.g. "Tb.xml" becomes
			// "TbAdvanced.xml". Without the advanced license vvId is "", and the value is
			// unchanged.
			iProp = iProp.Substring(0, iProp.Length - 4) + vvId + ".xml";
			hashtable.put("ENOVIAWebViewerToolbars", iProp);
		}
#endregion

		streamwriter.println("<html>");
		streamwriter.println("<head>");
		streamwriter.println("</head>");
		
		streamwriter.println("<link rel='stylesheet' type='text/css' href='" + cssURI + "'>");
		
	    // work with browser detection, either use catjsdghtml detection or use AppletViewService mechanism
		if (nBrowserType == 1)
		{
			// Browser type 1: the whole object-tag body is put into a JavaScript variable,
			// viewerDefinition, for the viewer script loaded right after it.
			streamwriter.println("<body style=\"margin:0\">");
			streamwriter.println("<script language=Javascript>\n");

			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			
			buf.append(" id='" + name + "'"
					  + " classid='clsid:8AD9C840-044E-11D1-B3E9-00805F499D93'"
					  + " width='100%' height='100%'"
					  + " codebase='http://java.sun.com/products/plugin/autodl/jinstall-1_3_1_08-windows-i586.cab#Version=1,3,1,8'>");

			buf.append("<PARAM NAME=CODE VALUE='com/quavanex/enovwebviewer/ENOVWebApplet.class'>");
			buf.append("<PARAM NAME=CODEBASE VALUE='.'>");
			buf.append("<PARAM NAME=ARCHIVE VALUE='"+appletURL+"multios/"+getOSfolder()+"/jar/ENOVIAWebViewer.jar'>");
			buf.append("<PARAM NAME='type' VALUE='application/x-java-applet;jpi-version=1.4.2_03'>");
			buf.append("<PARAM NAME='ENOVIAWebProperties' VALUE='<?xml version=\\\"1.0\\\"?>");
			buf.append("<ENOVIAWebProperties>");

			// Every non-null property becomes an element named after its key. The order follows
			// Hashtable enumeration, which is not defined.
			for (Enumeration e = hashtable.keys(); e.hasMoreElements();)
			{
				String key = (e.nextElement()).ToString();
				String val = (String)hashtable.get(key);
				if (val != null)
				buf.append("<"+key+">"+val+"</"+key+">");
			}

			buf.append("</ENOVIAWebProperties>");
			buf.append("'>");

			// CR and LF become \r and \n escapes so the buffer fits in one JavaScript string
			// literal.
			java.lang.StringBuffer obuf = new java.lang.StringBuffer();
			for (int i = 0; i < buf.length(); i++)
			{
				char c = buf.charAt(i);
				if (c == '\r') obuf.append("\\r");
				else if (c == '\n') obuf.append("\\n");
				else obuf.append(c);
			}
			
			streamwriter.println("var viewerDefinition = \"" + obuf.ToString() + "\";");

			streamwriter.println("</script>");
			streamwriter.println("<script src=\"" + appletURL + "multios/ENOVIAWebViewer.js\"></script>");
		}
		else // Standard JRE plugin
		{
			// Other browsers: an embed tag is written line by line through document.writeln, with
			// the properties as an attribute value.
			streamwriter.println("<body style=\"margin:0\">");
			streamwriter.println("<script language=Javascript>\n");
			streamwriter.println(
				  "document.writeln(\"<embed mayscript type='application/x-java-applet;version=1.4' id='"+name+"'"
				  + " width='100%' height='100%'\");");
			streamwriter.println(
				  "document.writeln(\"archive='"+appletURL+"multios/"+getOSfolder()+"/jar/ENOVIAWebViewer.jar'\");");
			streamwriter.println(
				  "document.writeln(\"code='com/quavanex/enovwebviewer/ENOVWebApplet.class'\");");

			streamwriter.println(
				  "document.writeln(\"ENOVIAWebProperties='<?xml version=\\\"1.0\\\"?>\");");

			streamwriter.println(
				  "document.writeln(\"    <ENOVIAWebProperties>\");");

			for (Enumeration e = hashtable.keys(); e.hasMoreElements();)
			{
				String key = (e.nextElement()).ToString();
				String val = (String)hashtable.get(key);
				if (val != null)
				  streamwriter.println("document.writeln(\"<"+key+">"+val+"</"+key+">\");");
			}

			streamwriter.println(
				  "document.writeln(\"    </ENOVIAWebProperties>'\");");

			streamwriter.println(
				  "document.writeln(\"</embed>\");");
				  
			streamwriter.println("</script>");
		}
				
		streamwriter.println("</body>");

		streamwriter.println("</html>");
		
		// Each exit that writes a page flushes and closes the stream after the closing html tag.
		streamwriter.flush();
		streamwriter.close();			
	}
};

}
