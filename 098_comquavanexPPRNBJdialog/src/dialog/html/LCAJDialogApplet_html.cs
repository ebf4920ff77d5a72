/*
 * Renders the applet dialog in steps. It first turns the dialog's code base, archives, session,
 * base URL, path, localized texts and splash image into absolute URLs and parameters. Then it
 * writes a sizing script and a layout table, and finally a script that writes both OBJECT and
 * EMBED tags with every parameter. The multi-OS archive paths get a platform directory taken from
 * the server's os.name or, when useClientOS is "true", from the browser user agent. In debug mode
 * the same parameters and the session cookies are also written to a properties file.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.ms.vjsharp.lang;
using java.util;
using System;
using System.Text;

namespace com.quavanex.PPRNBJdialog.dialog.html
{
	/// <summary>
	/// This class is a renderer for LCAJDialogApplet instances.
	/// It writes the script that embeds the Java applet of the dialog and passes
	/// the dialog parameters, the localized messages and, when a session is used,
	/// the session cookie to the applet. Multi OS archives are resolved according
	/// to the server OS or, on request, the client OS.
	/// </summary>
	public class LCAJDialogApplet_html : CATHTMLWidgetRenderer
	{
        #region Member variable declarations
        /// <summary>
        /// These are the codes returned by getClientOS. getClientOSDirectory switches on the same
        /// numbers written as literals, so both places must agree.
        /// </summary>
        private readonly int OS_UNKNOWN = 0;
        private readonly int OS_WINDOWS = 1;
        private readonly int OS_SOLARIS = 2;
        private readonly int OS_AIX = 3;
        private readonly int OS_HPUX = 4;
        private readonly int OS_IRIX = 5;
        #endregion

        #region Methods

        public override  void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
		{
			LCAJDialogApplet_html _this = this;
			LCAJDialogApplet lDialog = (LCAJDialogApplet)iDialog;
			
			// An invisible dialog produces no output and adds no parameters.
			if (! lDialog.getVisibility ())
			{
				return;
			}
			String lClass = lDialog.getAppletClass ();
			String lCodeBase = lDialog.getCodeBase ();
			// The code base is made relative to the servlet URI. A null code base stays null, and
			// StringBuilder.Append writes it as empty text in the tags.
			if ((System.Object)lCodeBase != null)
			{
				lCodeBase = new System.Text.StringBuilder().Append(CATServletManager.getURI(iDialog.getSession(), "")).Append(lCodeBase)
					.ToString();
			}
			
			// The multi-OS paths come first, each ending in a comma, so "a.jar" with plain
			// archives "c.jar" gives U/file/multios/intel_a/jar/a.jar,c.jar, where U is the
			// servlet URI.
			String lArchivesB = lDialog.getArchives ();
			String multiOSArchives = lDialog.getMultiOSArchives ();
			bool useServerOS = true;
			// Only the text "true", in any case, selects the client OS; a missing or other value
			// keeps the server OS.
			if (StringImpl.equalsIgnoreCase("true", (String)(lDialog.getParams()).get("useClientOS")))
			{
				useServerOS = false;
			}
			// only for published LCAJDialog archive
			lArchivesB = new System.Text.StringBuilder().Append(_this.getMultiOSArchivesFullPath(multiOSArchives, iDialog, iRenderer, useServerOS)).Append(lArchivesB)
				.ToString();
			
			String lSessionProperty;
			
			CATCookie[] sessionCookies;
			if (lDialog.getUseSession ())
			{
				// The default value is "0000", then the session ID, then ":-1"; for ID abc that is
				// "0000abc:-1". The first cookie named JSESSIONID, in any case, replaces it.
				lSessionProperty = new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("0000").Append(lDialog.getSession().getID())
					.ToString()).Append(":-1")
					.ToString();
				sessionCookies = (CATCookie[])lDialog.getSession().getProperty("CATCookies");
				if (sessionCookies != null)
				{
					// override lSessionProperty if cookie exists
					for (int j = 0; j < sessionCookies.Length; j++)
						if (StringImpl.equalsIgnoreCase(sessionCookies[j].getName(), "JSESSIONID"))
						{
							lSessionProperty = sessionCookies[j].getValue();
							break;
						}
				}
				lDialog.addParam("JSESSIONID", lSessionProperty);
			}
			// BASEURL and JDIALOG_PATH are set on every visible render, whether or not a session
			// is used.
			lDialog.addParam("BASEURL", CATServletManager.getURI(iDialog.getSession(), ""));
			lDialog.addParam("JDIALOG_PATH", lDialog.getPath());
			
			Hashtable lParams = lDialog.getParams ();
			
			CATMessageCatalog messageCatalog;
			Vector elements;
			int i;
			String element, text;
			// Each NLS element name is looked up in the session catalog, and any text found
			// replaces the parameter of that name. Single quotes are always escaped because
			// parameter values are placed inside single-quoted script literals below. Elements
			// with no text leave their parameter as it was.
			if ((System.Object)(lDialog.getNLSFile ()) != null)
			{
				messageCatalog = lDialog.getSession ().getMessageCatalog ();
				elements = lDialog.getNLSElements ();
				for (i = 0; i < elements.size (); i++)
				{
					element = (String)elements.elementAt (i);
					text = messageCatalog.get (lDialog.getNLSFile (), element);
					if ((System.Object)text != null)
					{
						// add an escape for ' char for web rendering
						text = _this.escapeSingleQuote(text);
						
						// add an escape for " char for applet rendering
						if (StringImpl.equalsIgnoreCase("true", (String)lParams.get("escapeDoubleQuote")))
						{
							text = _this.escapeDoubleQuote(text);
						}
						
						lParams.put (element, text);
					}
				}
			}
			
			String lSplashImage;
			if (lDialog.getSplashImage () != null)
			{
				// The splash image path is made absolute under the servlet URI and passed as the
				// "image" parameter.
				lSplashImage = new System.Text.StringBuilder().Append(CATServletManager.getURI(iDialog.getSession(), "")).Append(lDialog.getSplashImage())
					.ToString();
				lDialog.addParam ("image", lSplashImage);
			}
			String lWidth = lDialog.getWidth ();
			// A missing width or height becomes "100%".
			if (lWidth == null)
			{
				lWidth = "100%";
			}
			String lHeight = lDialog.getHeight ();
			if (lHeight == null)
			{
				lHeight = "100%";
			}
			
			// Both spacer images start at 0px. setMinimumAppletSize later resizes them by the
			// element IDs built below, the renderer's name for the dialog plus "wide" or "high".
			int wHeight = 0;
			int wWidth = 0;
			
			String blank = iRenderer.getIconURI ("blank.gif");
			String wide = new System.Text.StringBuilder().Append(iRenderer.getName(lDialog)).Append("wide")
				.ToString();
			String high = new System.Text.StringBuilder().Append(iRenderer.getName(lDialog)).Append("high")
				.ToString();
			
			
			System.Text.StringBuilder sScript = new System.Text.StringBuilder();
			sScript.Append("<script language=Javascript> \n");
			sScript.Append("function setMinimumAppletSize(w, h){ \n");
			sScript.Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("var wideimg = document.getElementById('").Append(wide)
				.ToString()).Append("'); \n")
				.ToString());
			sScript.Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("var highimg = document.getElementById('").Append(high)
				.ToString()).Append("'); \n")
				.ToString());
			sScript.Append("if(wideimg) wideimg.style.width = w + 'px'; \n");
			sScript.Append("if(highimg) highimg.style.height = h + 'px'; \n");
			sScript.Append("} \n");
			sScript.Append("</script> \n");
			// The function is written through writeScript under its own name.
			iWriter.writeScript ("setMinimumAppletSize", sScript.ToString ());
			
			// The top row holds the spacer that sets the minimum width. The left cell of the next
			// row holds the spacer that sets the minimum height, and the right cell holds the
			// applet.
			iWriter.writeln ("<table style='width:100%; height:100%'><tbody>");
			iWriter.writeln ("<tr style='margin:0px; padding:0px; '> <td colspan='2' style='margin:0px; padding:0px;' >");
			iWriter.writeln (new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("<img id='").Append(wide)
				.ToString()).Append("' src='")
				.ToString()).Append(blank)
				.ToString()).Append("' style='width:")
				.ToString()).Append(wWidth)
				.ToString()).Append("px; height:0px; border:0px' /></td></tr>")
				.ToString());
			iWriter.writeln ("<tr style='margin:0px; padding:0px; height=100%' >");
			iWriter.writeln ("<td style='margin:0px; padding:0px; '>");
			iWriter.writeln (new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append("<img id='").Append(high)
				.ToString()).Append("' src='")
				.ToString()).Append(blank)
				.ToString()).Append("' style='width:0px; height:")
				.ToString()).Append(wHeight)
				.ToString()).Append("px; border:0px' /></td>")
				.ToString());
			iWriter.writeln ("<td style='width:100%; margin:0px; padding:0px;' >");
			iWriter.writeln ("<SCRIPT>");
			
			// The content is one script expression. The OBJECT opening and its parameters are
			// added only when the page variable isIECompat is true. The EMBED wrapped in COMMENT
			// is always added. The closing OBJECT is added again only under isIECompat.
			System.Text.StringBuilder sContent = new System.Text.StringBuilder();
			
			// OBJECT tag for IE compatible browsers
			String sPluginCodeBase = "http://java.sun.com/products/plugin/autodl/jinstall-1_4_1-windows-i586.cab#Version=1,4,1,0";
			System.Text.StringBuilder sObject = new System.Text.StringBuilder();
			// Each line is a single-quoted literal joined with "+". The final '' gives the last
			// "+" an operand.
			sObject.Append("'<OBJECT classid=\"clsid:8AD9C840-044E-11D1-B3E9-00805F499D93\"' + \n");
			sObject.Append("'        width=\"").Append(lWidth).Append("\"' + \n");
			sObject.Append("'        height=\"").Append(lHeight).Append("\"' + \n");
			sObject.Append("'        align=\"TOP\"' + \n");
			sObject.Append("'        codebase=\"").Append(sPluginCodeBase).Append("\">' + \n");
			sObject.Append("'        <PARAM name=\"codebase\" value=\"").Append(lCodeBase).Append("\"/>' + \n");
			sObject.Append("'        <PARAM name=\"archive\" value=\"").Append(lArchivesB).Append("\"/>' + \n");
			sObject.Append("'        <PARAM name=\"code\" value=\"").Append(lClass).Append("\"/>' + \n");
			sObject.Append("'        <PARAM name=\"width\" value=\"").Append(lWidth).Append("\"/>' + \n");
			sObject.Append("'        <PARAM name=\"height\" value=\"").Append(lHeight).Append("\"/>' + \n");
			if (lDialog.getUseSession ())
				sObject.Append("'        <PARAM name=\"Cookie\" value=\"' + document.cookie + '\"/>' + \n");
			
			// Every parameter is written in Hashtable enumeration order, which is not the order in
			// which they were added.
			Enumeration keys = lParams.keys ();
			String key, val;
			while (keys != null && keys.hasMoreElements ())
			{
				key = (String)keys.nextElement ();
				val = (String)lParams.get (key);
				sObject.Append("'        <PARAM name=\"").Append(key).Append("\" value=\"").Append(val).Append("\"/>' +\n");
			}
			sObject.Append("''");
			
			// EMBED tag for the other browsers
			String sType = "application/x-java-applet;version=1.4.1";
			String sPluginsPage = "http://java.sun.com/j2se/1.5.0/download.html";
			System.Text.StringBuilder sEmbed = new System.Text.StringBuilder();
			sEmbed.Append("'<COMMENT>' + \n");
			sEmbed.Append("'<EMBED type=\"").Append(sType).Append("\"' + \n");
			sEmbed.Append("'       code=\"").Append(lClass).Append("\"' + \n");
			sEmbed.Append("'       codebase=\"").Append(lCodeBase).Append("\"' + \n");
			sEmbed.Append("'       archive=\"").Append(lArchivesB).Append("\"' + \n");
			sEmbed.Append("'       width=\"").Append(lWidth).Append("\"' + \n");
			sEmbed.Append("'       height=\"").Append(lHeight).Append("\"' + \n");
			sEmbed.Append("'       pluginspage=\"").Append(sPluginsPage).Append("\"' + \n");
			if (lDialog.getUseSession ())
				sEmbed.Append("'       Cookie=\"' + document.cookie + '\"' + \n");
			
			// A new enumeration is needed because the one above has already been used up.
			keys = lParams.keys ();
			while (keys != null && keys.hasMoreElements ())
			{
				key = (String)keys.nextElement ();
				val = (String)lParams.get (key);
				sEmbed.Append("'       ").Append(key).Append("=\"").Append(val).Append("\"' + \n");
			}
			sEmbed.Append("'>' + \n");
			sEmbed.Append("'<NOEMBED>' + \n");
			sEmbed.Append("'</NOEMBED>' + \n");
			sEmbed.Append("'</EMBED>' + \n");
			sEmbed.Append("'</COMMENT>' \n");
			
			sContent.Append("(isIECompat ? (\n").Append(sObject.ToString()).Append(") : '' ) + \n");
			sContent.Append(sEmbed.ToString());
			sContent.Append("+ (isIECompat ? '</OBJECT>' : '') \n");
			
			// When useExternalScript is "true", the content is passed to writehtml instead of
			// document.write; this method does not define that function.
			if (StringImpl.equalsIgnoreCase("true", (String)lParams.get("useExternalScript")))
				iWriter.writeln (new System.Text.StringBuilder().Append("writehtml(").Append(sContent.ToString()).Append(");").ToString());
			else
				iWriter.writeln (new System.Text.StringBuilder().Append("document.write(").Append(sContent.ToString()).Append(");").ToString());
			iWriter.writeln ("</SCRIPT>");
			iWriter.writeln ("</td></tr></tbody></table>");
			
			// The file is written only when the LCAJDialogAppletDIR property is set and
			// DebugLCAJDialogApplet is "true"; the latter defaults to "false".
			if (java.lang.System.getProperty ("LCAJDialogAppletDIR") != null && StringImpl.equalsIgnoreCase(java.lang.System.getProperty("DebugLCAJDialogApplet", "false"),"true"))
{
				// create the properties file of the current applet under LCAJDialogAppletDIR					
				// add cookie into the properties file
				string sCookies = "Cookie=";
				// With cookies n1=v1 and n2=v2 the line is "Cookie=n1=v1; n2=v2; ". Without a
				// session, or without cookies, it stays "Cookie=".
				if (lDialog.getUseSession ())
				{
					sessionCookies = (CATCookie[])lDialog.getSession ().getProperty ("CATCookies");
					if (sessionCookies != null)
					{
						for (int j = 0; j < sessionCookies.Length; j++)
							sCookies = new System.Text.StringBuilder().Append(sCookies).Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder()
								.Append(sessionCookies[j].getName())
								.Append("=")
								.ToString()).Append(sessionCookies[j].getValue())
							.ToString()).Append("; ")
							.ToString();
					}
				}
				
				string lDir = java.lang.System.getProperty ("LCAJDialogAppletDIR");
				// A separator is added only when neither slash ends the directory, so "/tmp" and
				// dialog D give "/tmp/D.properties".
				if (!(StringImpl.endsWith (lDir, "/") || StringImpl.endsWith (lDir, "\\")))
					lDir = new System.Text.StringBuilder().Append(lDir).Append("/")
					.ToString ();
				lDir = new System.Text.StringBuilder().Append(lDir).Append(new System.Text.StringBuilder()
					.Append(lDialog.getName ())
					.Append(".properties")
					.ToString())
				.ToString ();
				
				try
				{
					// The file is overwritten on each render with one key=value line per
					// parameter, followed by the cookie line.
					java.io.PrintWriter w = new java.io.PrintWriter (new java.io.FileOutputStream (lDir));
					
					keys = lParams.keys ();
					while (keys != null && keys.hasMoreElements ())
					{
						key = (String)keys.nextElement ();
						val = (String)lParams.get (key);
						w.println (new System.Text.StringBuilder().Append(key)
							.Append("=")
							.Append(val)
							.ToString());
					}
					
					w.println (sCookies);
					w.close ();
				}
				catch (java.io.FileNotFoundException e)
				{
					// Only a file-not-found error is caught and reported to standard error. The
					// HTML has already been written by this point, so rendering is not affected.
					java.lang.System.err.println (new System.Text.StringBuilder().Append("Property File not found: ")
						.Append(lDir)
						.ToString());
					e.printStackTrace (java.lang.System.err);
				}
			}
		}
		
		private System.String escapeSingleQuote(System.String input)
		{
			// Null becomes an empty string; "it's" becomes "it\'s".
			if (input == null)
				return "";
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			for (int i = 0; i < StringImpl.length(input); i++)
			{
				if (StringImpl.charAt(input, i) == '\'')
					buffer.Append ("\\\'");
				else
					buffer.Append (StringImpl.charAt(input, i));
			}
			return buffer.ToString ();
		}
		
		private System.String escapeDoubleQuote(System.String input)
		{
			if (input == null)
				return "";
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			for (int i = 0; i < StringImpl.length(input); i++)
			{
				// Each double quote gets a backslash before it, so say "hi" becomes say \"hi\".
				if (StringImpl.charAt(input, i) == '\"')
					buffer.Append ("\\\"");
				else
					buffer.Append (StringImpl.charAt(input, i));
			}
			return buffer.ToString ();
		}
		
		private int getClientOS(System.String userAgent)
		{
			int result;
			System.String agent = StringImpl.toLowerCase(userAgent);
			// The user agent is lowercased and the first substring that matches wins, so the order
			// matters. An agent containing both "windows" and "hp" is treated as Windows.
			if (StringImpl.indexOf (agent, "windows") != - 1)
				result = this.OS_WINDOWS;
			else if (StringImpl.indexOf (agent, "sun") != - 1)
				result = this.OS_SOLARIS;
			else if (StringImpl.indexOf (agent, "aix") != - 1)
				result = this.OS_AIX;
			else if (StringImpl.indexOf (agent, "hp") != - 1)
				result = this.OS_HPUX;
			else if (StringImpl.indexOf (agent, "irix") != - 1)
				result = this.OS_IRIX;
			else
			{
				// An unmatched agent is logged to standard error and gives code 0.
				result = this.OS_UNKNOWN;
				System.Console.Error.WriteLine ("LCAJDialogApplet_html - Unknown client OS : " + userAgent);
			}
			
			return result;
		}
		
		private System.String getClientOSDirectory(int OS)
		{
			// Codes 1 to 5 map to platform directories. Code 0 or any other number gives "", which
			// yields the path U/file/multios//jar/.
			switch (OS)
			{
				
				case 1: 
					return "intel_a";
				
				case 2: 
					return "solaris_a";
				
				case 3: 
					return "aix_a";
				
				case 4: 
					return "hpux_b";
				
				case 5: 
					return "irix_a";
				}
			return "";
		}
		
		private System.String getServerOSDirectory()
		{
			// os.name is uppercased before matching. Solaris and SunOS are checked first and
			// Windows last. Any other system, or a missing property, gives "".
			System.String OS = java.lang.System.getProperty ("os.name");
			System.String os_dir = "";
			if (OS == null)
				OS = "";
			else
				OS = StringImpl.toUpperCase(OS);
			
			if (StringImpl.indexOf (OS, "SOLARIS") != - 1 || StringImpl.indexOf (OS, "SUNOS") != - 1)
				os_dir = "solaris_a";
			else if (StringImpl.indexOf (OS, "AIX") != - 1)
				os_dir = "aix_a";
			else if (StringImpl.indexOf (OS, "HP-UX") != - 1)
				os_dir = "hpux_b";
			else if (StringImpl.indexOf (OS, "IRIX") != - 1)
				os_dir = "irix_a";
			else if (StringImpl.indexOf (OS, "WINDOWS") != - 1)
				os_dir = "intel_a";
			
			return os_dir;
		}
		
		private System.String getMultiOSArchivesFullPath(System.String iMultiOSArchives, CATDialog iDialog, CATHTMLRenderer iRenderer, bool useServerOS)
		{
			LCAJDialogApplet_html _this = this;
			// A null list adds no prefix, so only the plain archives are used.
			if (iMultiOSArchives == null)
				return "";
			
			System.String os_dir;
			int clientOS;
			if (useServerOS)
				os_dir = new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(CATServletManager.getURI(iDialog.getSession (), "")).Append("file/multios/")
				.ToString()).Append(_this.getServerOSDirectory())
				.ToString()).Append("/jar/")
				.ToString ();
			else
			{
				clientOS = _this.getClientOS (iRenderer.getBrowser().getUserAgent());
				os_dir = new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(CATServletManager.getURI(iDialog.getSession (), "")).Append("file/multios/")
					.ToString()).Append(_this.getClientOSDirectory(clientOS))
					.ToString()).Append("/jar/")
					.ToString ();
			}
			
			// Each comma-separated name gets the OS directory before it and a comma after it.
			// "x.jar,y.jar" on Windows gives
			// U/file/multios/intel_a/jar/x.jar,U/file/multios/intel_a/jar/y.jar, with the trailing
			// comma.
			StringTokenizer st = new StringTokenizer(iMultiOSArchives, ",");
			System.String full_path = "";
			while (st.hasMoreTokens ())
				full_path = new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(new System.Text.StringBuilder().Append(full_path).Append(os_dir)
					.ToString()).Append(st.nextToken())
				.ToString()).Append(",")
				.ToString ();
			
			return full_path;
		}
		
		/// <summary>
		/// unused in html rendering
		/// </summary>
		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
		}
		
		/// <summary>
		/// unused in html rendering
		/// </summary>
		public override CATSize computeSize(CATDialog iDialog)
		{
			// Always reports a zero size.
			return new CATSize(0, 0);
		}
			#endregion
	}
}
