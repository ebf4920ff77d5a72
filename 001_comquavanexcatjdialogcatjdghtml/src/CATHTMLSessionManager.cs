namespace com.quavanex.catjdialog.catjdghtml
{
	using System;
	using System.Runtime.CompilerServices;

	using CATBrowserProperties = com.quavanex.catjsystem.CATBrowserProperties;
	using CATLogoutServlet = com.quavanex.catjsystem.CATLogoutServlet;
	using CATServletManager = com.quavanex.catjsystem.CATServletManager;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATUtilities = com.quavanex.catjsystem.CATUtilities;
	using CATIMonitor = com.quavanex.catjsystem.catjsymonitor.CATIMonitor;
	using CATMonitorFactory = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory;
	using CATTheme = com.quavanex.catjdialog.theme.CATTheme;
	using CATDocWriterImpl = com.quavanex.catjdialog.catjdghtml.impl.CATDocWriterImpl;
	using CATIJdgFrame = com.quavanex.catjdialog.catjdghtml.impl.CATIJdgFrame;
	using CATJdgFrameImpl = com.quavanex.catjdialog.catjdghtml.impl.CATJdgFrameImpl;
	using Enumeration = java.util.Enumeration;
	using Hashtable = java.util.Hashtable;
	using StringTokenizer = java.util.StringTokenizer;
	using Vector = java.util.Vector;
	using StringBuffer = java.lang.StringBuffer;
	using File = java.io.File;
	using Reader = java.io.Reader;
	using UnsupportedEncodingException = java.io.UnsupportedEncodingException;

	public partial class CATHTMLSessionManager : CATSessionManager
	{
		public string _resourceURI;
		private static CATIMonitor _trace = CATMonitorFactory.getInstance().getMonitor("CATJDialog.CATHTMLUtilities");

		/// <summary>
		/// Every widget field name in the HTML starts with this prefix. getHTMLName adds it, while
		/// getComponent and translateMessage strip it before decoding the dialog path.
		/// </summary>
		private static string WIDGET_PREFIX = "JdgF_";
		/// <summary>
		/// Obsolete - do not use.
		/// </summary>
		/// <seealso cref= CATSessionObject#getMode()
		///  </seealso>
		/// @deprecated 
		[Obsolete]
		public const int SINGLECMD_MODE = 1;
		/// <summary>
		/// Obsolete - do not use.
		/// </summary>
		/// <seealso cref= CATSessionObject#getMode()
		///  </seealso>
		/// @deprecated 
		[Obsolete]
		public const int PORTAL_MODE = 2;

		[NonSerialized]
		private string _statusMsg;
		/// <summary>
		/// Element 0 is always the top window, because the constructor adds it first;
		/// getTopWindow(null) relies on that position.
		/// </summary>
		private Vector _frames;
		/// <summary>
		/// Collects JavaScript statements across calls until flushScripts moves them into the body
		/// onLoad handler and empties the buffer.
		/// </summary>
		private StringBuffer _scriptBuffer;

		/// <summary>
		/// Called by the servlet when creating and initializing a new session (while serving the entry point URL)
		/// </summary>
		/// @deprecated Use inherited constructor instead.
		/// <seealso cref= CATJdgSessionManager#CATJdgSessionManager(CATSession,CATIJdgFrameImpl,CATBrowserProperties) </seealso>
		[Obsolete]
		public CATHTMLSessionManager(CATSession iSession, CATIJdgFrame iTopFrame, CATBrowserProperties iBrowser, int iMode) : base(iBrowser, iSession, iMode)
		{
			_scriptBuffer = new StringBuffer();
			_frames = new Vector();
			_frames.addElement(iTopFrame);
			((CATJdgFrameImpl)iTopFrame).setSessionManager(this);
			// Used as a plain prefix to resource paths, so the value needs a trailing "/", as the
			// default "/file/" has.
			_resourceURI = _session.getEnv().getValue("CATDialogResourceURI", "/file/");
		}

		/// <summary>
		/// Obsolete - do not use. </br>
		/// Always return SessionType of this session. 
		/// </summary>
		/// <returns> the default mode of operation of this object.
		/// 
		/// @deprecated </returns>
		[Obsolete]
		public override int getMode()
		{
			return getSessionType();
		}

		public override CATDocumentManager newCommandWindow(string iID, bool iAutoKill)
		{
			CATDocumentManager docMgr = base.newCommandWindow(iID, iAutoKill);

			// A frame already registered under this name is destroyed and dropped, so _frames
			// keeps one frame per window name.
			CATIJdgFrame parentFrame = getTopWindow(docMgr.getName());

			if (parentFrame != null)
			{
				 parentFrame.destroy();
				_frames.removeElement(parentFrame);
			}

			// Secondary windows are always parented on the top window, not on the caller's frame.
			parentFrame = CATJdgFrameImpl.newSecondaryWindow(getTopWindow(null), docMgr.getName());
			parentFrame.setRoot(docMgr);
			_frames.addElement(parentFrame);

			return docMgr;
		}

		public override string newURLWindow(string iID, string iURL, CATSize iDefaultSize)
		{
			iID = base.newURLWindow(iID, iURL, iDefaultSize);

			// An existing frame with this ID is reused and only its URL changes; a new frame is
			// made only when none matches.
			CATIJdgFrame foundFrame = getTopWindow(iID);

			if (foundFrame == null)
			{
				foundFrame = CATJdgFrameImpl.newSecondaryWindow(getTopWindow(null), iID, iDefaultSize);
				_frames.addElement(foundFrame);
			}

			foundFrame.setURL(iURL);

			return iID;
		}

		public override void setBookmark(string iURL, string iName)
		{
			// Queued until the next flushScripts; both values pass through encodeToJsString before
			// going inside the quoted JS string arguments.
			_scriptBuffer.append("bookmark('" + CATUtilities.encodeToJsString(iURL) + "','" + CATUtilities.encodeToJsString(iName) + "');\n");
		}

		public override void setClipboard(string iText)
		{
			base.setClipboard(iText);
			// The base keeps the server copy; the queued script pushes the same text to the
			// browser on the next page load.
			_scriptBuffer.append("copyToClipboard('" + CATUtilities.encodeToJsString(iText) + "');\n");
		}

		public override CATDocumentManager newCommandWindowCreated(string iID, bool iAutoKill)
		{
			// Calls the base directly, so no HTML frame is created or replaced here, unlike
			// newCommandWindow.
			return base.newCommandWindow(iID, iAutoKill);
		}

		/// <summary>
		/// Called by the servlet to see if a prior client request with a not-yet replayed restart command exists.
		/// </summary>
		public static bool hasPriorClientRequest(CATSession iSession, string iPathInfo, Hashtable iParams, CATHTMLDocumentWriter iWriter)
		{
			return false;
		}

		/// <summary>
		/// Dispatches incoming messages to the current dialog.
		/// <br> </summary>
		/// @deprecated Use CATJdgSessionManager.translateMessage(CATIJdgFrameImpl,String,String,Hashtable,CATNotificationList,boolean)
		///             instead. 
		/// <seealso cref= CATJdgSessionManager#translateMessage(CATIJdgFrameImpl,String,String,Hashtable,CATNotificationList,boolean) </seealso>
		[Obsolete]
		public virtual void translateMessage(CATIJdgFrame iFrame, string iPathInfo, string iDocMgrName, Hashtable iParams, CATNotificationList iList)
		{
			//Here we assume that client data have not been decoded (but this is deprecated
			//so there is no problem with this assumption.
			this.translateMessage(iFrame, iPathInfo, iDocMgrName, iParams, iList, true);
		}

		public virtual void translateMessage(CATIJdgFrame iFrame, string iPathInfo, string iDocMgrName, Hashtable iParams, CATNotificationList iList, bool iDecodeParams)
		{
			_trace.traceText("translateMessage(" + iParams.size() + " params)");

			// Check if a look parameter has been sent
			string look = ((string) iParams.get("Look"));
			if (look != null)
			{
					// Stored in the session environment, so the choice persists for later requests
					// of the session, not just this one.
					getSession().getEnv().setValue("CATDialogLook", look);
			}

			// The form method has a global impact on all widgets.
			string formMethod = (string)iParams.get("FormMethod");
			if (formMethod != null)
			{
				// render reads this value; only "GET" switches the form method, anything else
				// keeps POST.
				getSession().getEnv().setValue("CATDialogFormMethod", formMethod);
			}

			string clipboard = (string)iParams.get("JdgClipboard");
			if (clipboard != null)
			{
				_clipboard = clipboard;
			}

			if (iParams.get("htmldebug") != null)
			{
				CATSession.getCurrentSession().setProperty("htmldebug", iParams.get("htmldebug"));
			}

			// The URL activates its command only when it names another command than the running one
			// (no URL: only when none runs), so posts to the same page keep its widgets.
			if (iFrame.isShowingURL() && (iPathInfo == null ? ((CATDocumentManager) iFrame.getRoot()).getCommand() == null : ((CATJdgFrameImpl) iFrame).hasURLChanged(iPathInfo) != null))
			{
				iFrame.translateURL(iPathInfo);
			}

			CATHTMLUtilities.readDataCaching(this, iParams);

			// With a document manager name only that manager's fields are dispatched, e.g.
			// "JdgF_Doc1...". Without one, every prefixed field is.
			string refPrefix = ((iDocMgrName != null)?(WIDGET_PREFIX + iDocMgrName):WIDGET_PREFIX);

			Enumeration enum0 = iParams.keys();
			while (enum0.hasMoreElements())
			{
				string name = (string) enum0.nextElement();
				if (!name.StartsWith(refPrefix, StringComparison.Ordinal))
				{
					continue;
				}

				string value = (string) iParams.get(name);
				// Only WIDGET_PREFIX is removed, so the document manager name stays at the start
				// of the widget path.
				name = name.Substring(WIDGET_PREFIX.Length);
				string id = null;
				// An image submit posts its click position as "name.x"; dropping the suffix maps
				// it to the widget itself.
				if (name.EndsWith(".x", StringComparison.Ordinal))
				{
					name = name.Substring(0, name.Length - 2);
				}
				// The text after the last '&' is an item id for the widget, e.g. "Tree1&42" gives
				// name "Tree1" and id "42".
				int idSep = name.LastIndexOf('&');
				if (idSep >= 0)
				{
					id = name.Substring(idSep + 1);
					name = name.Substring(0, idSep);
				}

				CATDialog iWidget = getDialog("/" + CATHTMLUtilities.decodeID(name));
				if (iWidget == null)
				{
					// The parent widget may have been deleted (ex: DynamicContentContainer) after rendering.
					continue;
				}

				// Decode received data as it comes coded from html
				if (iDecodeParams)
				{
					// Each char keeps only its low 8 bits, and the bytes are then read as UTF-8.
					// For example, chars 0xC3,0xA9 become "é".
					byte[] byteArr = new byte[value.Length];
					for (int i = 0; i < byteArr.Length; i++)
					{
						byteArr[i] = (byte) value[i];
					}
					try
					{
						value = System.Text.Encoding.UTF8.GetString(byteArr);
					}
					catch (UnsupportedEncodingException exception)
					{
						(exception).printStackTrace();
					}
				}


				// Dispatch message to widget
				CATHTMLWidgetRenderer iRenderer = (CATHTMLWidgetRenderer) iWidget.getExtension("html");
				// Every dispatched widget must carry an "html" extension of this renderer type.
				iRenderer.translateMessage(iList, iWidget, value, id);
			}
		}

		public override CATDialog getComponent(string iHtmlName)
		{
			if(!iHtmlName.StartsWith(WIDGET_PREFIX, StringComparison.Ordinal))
			{
				return null;
			}
			iHtmlName = iHtmlName.Substring(WIDGET_PREFIX.Length);
			return getDialog("/" + CATHTMLUtilities.decodeID(iHtmlName));
		}

		public static string getHTMLName(CATDialog iDialog)
		{
			// Substring(1) drops the leading "/" of the path; getComponent adds it back before
			// lookup.
			return WIDGET_PREFIX + CATHTMLUtilities.encodeID(iDialog.getPath().Substring(1));
		}


		public virtual void render(CATIJdgFrame iFrame, CATDialog iRoot, CATDocWriterImpl iWriter, string iPathInfo, Hashtable iParams)
		{
			_trace.traceText("render()");

			//Warning Special Case.
			//
			//If the session was closed (due to a wrong WOComponent)
			//We simply return an HTML to tell the users that the session has been closed.

			if (!getSession().isActive())
			{

				// Inactive session: the logout page is copied in 4096-char chunks and the method
				// returns early. No frame is rendered and queued scripts stay in _scriptBuffer.
				Reader reader = CATPrivate.getResource(getSession(), getSession().getEnv().getValue("CATLogOutPage", "resources/HTML/CATJDialogLogOut.html"));
				int bufSize = 4096;
				char[] myBuffer = new char[bufSize];
				int count;
				while ((count = reader.read(myBuffer)) > 0)
				{
					iWriter.write(myBuffer, 0, count);
				}
				reader.close();
				return;
			}

			if ("GET".Equals(getSession().getEnv().getValue("CATDialogFormMethod", "POST")))
			{
			   iWriter.setFormMethod(CATDocWriterImpl.GET_METHOD);
			}

			// Set header information for the frame
			iWriter.writeInHeader("<!-- Generated by CATJDialog Copyright Tellenix Systemes 2001 -->\n");

			// Set caching validity if required
			if (CATHTMLUtilities.getCacheValidity() == 0)
			{
				// Only a cache validity of exactly 0 marks the page as not cacheable.
				iWriter.writeInHeader("<meta http-equiv=\"Pragma\" content=\"no-cache\">\n");
			}

			// Add stylesheet to header
		    string cssURI = CATServletManager.getURI(getSession(), "css") + "/" + CATTheme.getThemeName(getSession());
			string styleLink = "<link rel='stylesheet' type='text/css' href='" + cssURI + "'>\n";

			iWriter.writeScript("StyleSheet", styleLink);

			// Add script file
			iWriter.includeScript("CATJDialog.js");

			// Declare colors and servlet's URI
			printDefineTreeColorsScript(iWriter);
			// Each print helper is keyed by script name and returns if the writer already has it,
			// so each definition appears at most once per document.
			printCtxServletScript(iWriter);
			printComboServletScript(iWriter);

			// Close request: redirect to logout URL
			// Add header about RAF command which has been sent with the close request
			// to allow standalone restart at next request using redirect.
			if (isCloseRequested())
			{
				string clientRequestHandler = null;
				if (getRestartCommand() != null)
				{
					// Restart path is "<html URI>/Cmd/Doc", or "<html URI>/Cmd" when the document
					// is null or empty.
					clientRequestHandler = CATServletManager.getURI(getSession(), "html") + "/" + ((getRestartDocument() != null && getRestartDocument().Length != 0) ? getRestartCommand() + "/" + getRestartDocument() : getRestartCommand());
				}
				string logoutURL = CATLogoutServlet.getUrlToLogoutServlet(getSession(), false, null, clientRequestHandler);
				_trace.traceText("Terminate session requested. Redirect to :" + logoutURL);
				// The logout servlet will remove VSession and document instance and terminate the session
				iWriter.addBodyEventHandler("onLoad", "Jdg_redirect('" + logoutURL + "',top);", false);
				// Returns before frame rendering and flushScripts; the onLoad redirect is the only
				// script the page carries.
				return;
			}

			CATHTMLFrame iFrameToRefresh = iFrame.getAncestorFrameToRefresh();
			if (iFrameToRefresh != null)
			{
				// Rendering is left to the ancestor frame, but data caching and scripts below are
				// still written for this request.
				_trace.traceText("Current frame: " + iFrame + " has an ancestor to refresh: " + iFrameToRefresh + " - rendering skipped.");
			}
			else
			{
				iFrame.renderFrame(iRoot, iWriter, iPathInfo, iParams);
			}
			// Runs after renderFrame, so the caching data and refresh scripts reflect the rendered
			// state.
			CATHTMLUtilities.writeDataCaching(this, iWriter);
			flushScripts(iFrame, iWriter);
			_trace.traceText("render() done");
		}

		private void printDefineTreeColorsScript(CATHTMLDocumentWriter iDocumentWriter)
		{
			if (iDocumentWriter.isScriptWritten("DefineTreeColors"))
			{
				return;
			}

			CATTheme theme = CATHTMLTheme.getTheme(_session, CATTheme.getThemeName(_session));
			string waitingText = _session.getMessageCatalog().get("JDialogMessages", "WaitText");
			// Fallback when the message catalog has no WaitText entry.
			if (waitingText == null) waitingText = "Please wait...";

			string text = "<script language=Javascript>\n" + "var treeNormalBackground='" + theme.getColor("Tree.Background").getName() + "';\n" + "var treeSelectedBackground='" + theme.getColor("Highlight").getName() + "';\n" + "var imagesRoot=\"" + _resourceURI + "resources/graphic/\";\n" + "var treeIconRoot=\"" + _resourceURI + "resources/graphic/Theme_" + CATTheme.getThemeName(_session) + "/\";\n" + "var waitingText = \"" + CATUtilities.encodeToJsString(waitingText) + "\";\n" + "</script>\n";

			iDocumentWriter.writeScript("DefineTreeColors", text);
		}

		private void printCtxServletScript(CATHTMLDocumentWriter iDocumentWriter)
		{
			if (iDocumentWriter.isScriptWritten("DefineCtxServlet"))
			{
				return;
			}
			string text = "<script language=Javascript>\n" + "var ctxMenuServletURI='" + CATServletManager.getURI(getSession(), "htmlmenu") + "';\n" + "</script>\n";
			iDocumentWriter.writeScript("DefineCtxServlet", text);
		}

		private void printComboServletScript(CATHTMLDocumentWriter iDocumentWriter)
		{
			if (iDocumentWriter.isScriptWritten("DefineComboServlet"))
			{
				return;
			}

			string text = "<script language=Javascript>\n" + "var comboServletURI='" + CATServletManager.getURI(getSession(), "htmlcombo") + "';\n" + "</script>\n";

			iDocumentWriter.writeScript("DefineComboServlet", text);
		}

		public override string getIconURI(string iName)
		{
			if (iName == null)
			{
				return null;
			}
			if (iName.StartsWith("http:", StringComparison.Ordinal) || iName.StartsWith("https:", StringComparison.Ordinal))
			{
				return iName;
			}

			// A name with no dot gets ".jpg", e.g. "save" becomes "save.jpg".
			if (iName.IndexOf('.') < 0)
			{
				iName = iName + ".jpg";
			}

			string iconURI = "resources/graphic/Theme_" + CATTheme.getThemeName(_session) + "/" + iName;
			// The theme's own copy under the install path wins. Otherwise the generic graphic
			// folder is used without checking that the file exists there.
			File f = CATUtilities.searchFile(_session.getEnv().getValue("CATInstallPath", null), iconURI);
			if (f != null)
			{
				return _resourceURI + iconURI;
			}
			else
			{
				return _resourceURI + "resources/graphic/" + iName;
			}
		}

		public override string getResourceURI(string iName)
		{
			if (iName.StartsWith("http:", StringComparison.Ordinal) || iName.StartsWith("https:", StringComparison.Ordinal))
			{
				return iName;
			}
			return _resourceURI + iName;
		}

		/// <summary>
		/// One instance lock covers the whole method, since _scriptBuffer and _statusMsg are shared
		/// by all frames of the session.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void flushScripts(CATHTMLFrame iFromFrame, CATHTMLDocumentWriter iDocumentWriter)
		{
			_trace.traceText("flushScripts()");

			int i;
			CATIJdgFrame iFrame;

			for (i = 0; i < _frames.size(); i++)
			{
				iFrame = (CATIJdgFrame) _frames.elementAt(i);

				// Every registered frame may append its refresh scripts; the requesting frame is
				// passed so each can tell whether it is the one rendering.
				iFrame.renderRefreshScripts(_scriptBuffer, (CATIJdgFrame)iFromFrame);
			}

			// The onLoad script is added once all frames have been rendered.
			// At this point we can post the clipboard and the waiting cursor status.
			iDocumentWriter.addHiddenInput("ClipboardChecksum", getQuickChecksum(_clipboard));

			_scriptBuffer.append("setWaitingCursor(false");
			if (_statusMsg != null)
			{
				_scriptBuffer.append(", '");
				_scriptBuffer.append(CATUtilities.encodeToJsString(_statusMsg));
				_scriptBuffer.append("'");
				// The status message is shown once, then cleared.
				_statusMsg = null;
			}
			_scriptBuffer.append(");\n");

			// QuickBar commands have been processed
			Vector quickBarCommands = (Vector) getSession().getProperty("JDialog.QuickBarCommands");
			if (quickBarCommands != null)
			{
				// Removed before queuing, so each quick bar command is sent only once; each entry
				// needs at least two strings.
				getSession().removeProperty("JDialog.QuickBarCommands");
				for (int  j = 0; j < quickBarCommands.size(); j++)
				{
					string[] cmd = (string[]) quickBarCommands.elementAt(j);
					_scriptBuffer.append("sendQuickBarMessage('" + cmd[0] + "','" + cmd[1] + "');\n");
				}
			}

			if (_trace.isTracing(1))
			{
				_trace.traceText("CATHTMLSessionManager: refresh script with stack: " + _scriptBuffer.ToString());
			}

			iDocumentWriter.addBodyEventHandler("onLoad", _scriptBuffer.ToString());

			// Emptied after being handed to the writer, so the next request starts with no pending
			// scripts.
			_scriptBuffer.setLength(0);
			_trace.traceText("flushScripts() done");
		}


		public virtual CATIJdgFrame getTopWindow(string iName)
		{
			if (iName == null)
			{
				return (CATIJdgFrame) _frames.elementAt(0);
			}

			for (int i = 0; i < _frames.size(); i++)
			{
				CATHTMLFrame iFrame = (CATHTMLFrame) _frames.elementAt(i);
				// First frame whose name matches exactly (case-sensitive) wins.
				if (iFrame is CATIJdgFrame && iFrame.getName().Equals(iName))
				{
					return (CATIJdgFrame) iFrame;
				}
			}

			return null;
		}


		public virtual CATIJdgFrame getJdgFrame(CATDialog iDialog)
		{
			// Find the first frame which has a dialog tree containing this dialog,
			// then search its child frames, which may hold the target dialog.
			for (int i = 0; i < _frames.size(); i++)
			{
				CATIJdgFrame iAFrame = (CATIJdgFrame) _frames.elementAt(i);
				// Picks the first top window whose tree holds the dialog, then descends. Without a
				// match it descends from the top window.
				if (CATPrivate.isChildOf(iDialog, iAFrame.getRoot()))
				{
					return getJdgFrame(iAFrame, iDialog);
				}
			}

			return getJdgFrame(getTopWindow(null), iDialog);
		}

		private CATIJdgFrame getJdgFrame(CATIJdgFrame iFrame, CATDialog iDialog)
		{
			// Returns the deepest JDG frame whose root contains the dialog; a frame with no
			// children is its own answer.
			CATHTMLFrame[] children = iFrame.getChildren();
			if (children == null)
			{
				return iFrame;
			}

			for (int i = 0; i < children.Length; i++)
			{
				if (!(children[i] is CATIJdgFrame))
				{
					continue;
				}
				if (CATPrivate.isChildOf(iDialog, ((CATIJdgFrame) children[i]).getRoot()))
				{
					return getJdgFrame((CATIJdgFrame) children[i], iDialog);
				}
			}

			return iFrame;
		}

		/// <summary>
		/// Search for a particular dialog.
		/// </summary>
		/// <param name="iPath">
		///  </param>
		/// <seealso cref=  CATHTMLSessionManager#getJdgFrame(CATDialog) </seealso>
		public virtual CATIJdgFrame getJdgFrame(string iPath)
		{
			if (iPath == null)
			{
				return getTopWindow(null);
			}

			// Dot-separated path: the first token names a top window and each later token a child
			// frame, e.g. "Main.Left.Tree".
			StringTokenizer st = new StringTokenizer(iPath, ".");
			if (!st.hasMoreTokens())
			{
				System.Console.Error.WriteLine("Warning: FramePath [" + iPath + "] is empty: ");
				return getTopWindow(null);
			}
			CATIJdgFrame frame = getTopWindow(st.nextToken());
			if (frame == null)
			{
				System.Console.Error.WriteLine("Error: First FramePath [" + iPath + "] doesn't match any top window");
				return getTopWindow(null);
			}
			while (st.hasMoreTokens())
			{
				string tok = st.nextToken();
				CATHTMLFrame child = frame.getChild(tok);
				if (child == null)
				{
					System.Console.Error.WriteLine("Error: Frame [" + tok + "] not found in FramePath [" + iPath + "].");
					// A bad token stops the walk and returns the deepest frame found so far
					// instead of failing.
					return frame;
				}
				else if (!(child is CATIJdgFrame))
				{
					System.Console.Error.WriteLine("Error: Frame [" + tok + "] in FramePath [" + iPath + "] is not of type CATJdgFrame: " + child);
					return frame;
				}
				frame = (CATIJdgFrame) child;
			}
			return frame;
		}


	  /// <summary>
	  /// Compute quick checksum of a string (number of chars + some chars)
	  /// </summary>
		private static string getQuickChecksum(string text)
		{
			// Null and "" both give "0". "hello" gives "5." followed by getHex of 'h', 'l' (index
			// 5/2 = 2) and 'o'.
			if (text == null)
			{
				return "0";
			}

			int len = text.Length;
			string result = "" + len;
			if (len >= 1)
			{
				result = result + ".";
				result = result + getHex(text[0], 2);
				if (len >= 2)
				{
					result = result + getHex(text[len / 2], 2);
					if (len >= 3)
					{
						result = result + getHex(text[len - 1], 2);
					}
				}
			}

			return result;
		}

	}
}
