/*
 * Keeps one tree of frames per browser window, linked through parent and children, and links
 * secondary windows to the window that opened them. Each frame shows either a root dialog or an
 * explicit URL; changing either, or a watched dialog notification, sets a refresh flag. When a
 * response is built, renderRefreshScripts walks the tree and writes the JavaScript the browser
 * needs: Jdg_refreshFrame or Jdg_smartReload for flagged frames, window.open for a window the
 * requesting one cannot reach, or each frame's queued local scripts with "^this^" replaced by that
 * frame's JavaScript path. The same object is the CATHTMLRenderer handed to widget renderers; it
 * delegates to the session manager and to each dialog's "html" extension. A destroyed root dialog
 * schedules onCheckStatus, which destroys the frame unless a new root or URL was set in the
 * meantime.
 */
using com.quavanex.catjdialog.catjdghtml.impl;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.ms.icor;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.io;
using java.lang;
using java.util;

namespace com.quavanex.catjdialog.catjdghtml.impl
{
	[JavaInterfaces("2;com/quavanex/catjdialog/catjdghtml/impl/CATIJdgFrame;com/quavanex/catjdialog/catjdghtml/CATHTMLRenderer;")]
	public partial class CATJdgFrameImpl : CATIJdgFrame, CATHTMLRenderer
	{
		private static CATIMonitor _trace = CATMonitorFactory.getInstance().getMonitor("CATJDialog.CATJdgFrameImpl");

		/// <summary>
		/// Appended to the window.open feature string, after width and height, for a window that
		/// does not show its URL.
		/// </summary>
		private static string HIDE_URL_OPTIONS = ",toolbar=no,location=no,menubar=no,status=no,scrollbars=yes,resizable=yes";

		private static string SHOW_URL_OPTIONS = ",toolbar=yes,location=yes,menubar=yes,status=yes,scrollbars=yes,resizable=yes";

		/// <summary>
		/// Lower bound applied to a window size computed from the root dialog; it is not applied to
		/// a fixed _size.
		/// </summary>
		private static CATSize MIN_WIN_SIZE = new CATSize(200, 150);

		/// <summary>
		/// Null for a main or secondary window; set for a frame inside a frameset.
		/// </summary>
		private CATJdgFrameImpl _parent;

		private string _name;

		/// <summary>
		/// Created on the first named child; holds only children that have a non-null name.
		/// </summary>
		private java.util.Vector _children;

		private bool _needRefresh;

		private CATDialog _root;

		private string _url;

		private CATSize _size;

		private CATDocWriterImpl _curWriter;

		/// <summary>
		/// JavaScript queued by addLocalScript until the next renderRefreshScripts or setRefreshed.
		/// </summary>
		private StringBuffer _scripts;

		/// <summary>
		/// Only set for secondary windows; getJavascriptVariable uses it to reach the opener as
		/// "top.opener".
		/// </summary>
		private CATHTMLFrame _opener;

		private CATHTMLSessionManager _sm;

		/// <summary>
		/// Stored and returned as given; nothing in this class calls it.
		/// </summary>
		private CATIFrameStyleManager _styleManager;

		/// <summary>
		/// Set by destroy; onInternalChange only traces a warning when it is set.
		/// </summary>
		private bool _killed;

		public static CATJdgFrameImpl newMainWindow()
		{
			return new CATJdgFrameImpl(null, "top");
		}

		public static CATJdgFrameImpl newSecondaryWindow(CATHTMLFrame iOpener, string iName)
		{
			// A new window has no parent; the refresh flag makes the next renderRefreshScripts
			// emit the window.open call that creates it in the browser.
			CATJdgFrameImpl frame = new CATJdgFrameImpl(null, iName);
			frame._opener = iOpener;
			frame.needRefresh();
			return frame;
		}

		public static CATJdgFrameImpl newSecondaryWindow(CATHTMLFrame iOpener, string iName, CATSize iSize)
		{
			CATJdgFrameImpl frame = new CATJdgFrameImpl(null, iName);
			frame._opener = iOpener;
			// A fixed size replaces the size renderRefreshScripts would otherwise compute from the
			// root dialog.
			frame._size = iSize;
			frame.needRefresh();
			return frame;
		}

		public static CATJdgFrameImpl newFrame(CATHTMLFrame iFather, string iName)
		{
			return new CATJdgFrameImpl((CATJdgFrameImpl)iFather, iName);
		}

		public static CATJdgFrameImpl getRequestHiddenFrame(CATHTMLFrame iFather)
		{
			// No name, so the constructor does not add this frame to the parent's children and
			// getChild never returns it.
			return new CATJdgFrameImpl((CATJdgFrameImpl)iFather, null);
		}

		public static CATJdgFrameImpl renderFrameForWidget(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, string iArgs, string iFrameName)
		{
			CATJdgFrameImpl frame = null;
			iDocumentWriter.write("<FRAME");
			iDocumentWriter.write(" marginwidth=0 marginheight=0");
			// iArgs is copied verbatim into the tag, e.g. scrolling or border attributes.
			if (iArgs != null)
			{
				iDocumentWriter.write(" ");
				iDocumentWriter.write(iArgs);
			}
			if (iDialog != null)
			{
				CATHTMLFrame child = iRenderer.getFrame().getChild(iFrameName);
				// A same-named child is reused so the frame keeps its identity across renders;
				// otherwise the constructor creates and registers a new one, destroying any child
				// already using that name.
				if (child == null || !(child is CATJdgFrameImpl))
				{
					frame = newFrame(iRenderer.getFrame(), iFrameName);
				}
				else
				{
					frame = (CATJdgFrameImpl)child;
				}
				frame.setRoot(iDialog);
				// The src attribute written below makes the browser load the frame now, so no
				// refresh script is needed for it or its subtree.
				frame.setRefreshed();
				iDocumentWriter.write(" NAME='");
				iDocumentWriter.write(iFrameName);
				iDocumentWriter.write("'");
				iDocumentWriter.write(" src='");
				iDocumentWriter.write(frame.getFullURL());
				iDocumentWriter.write("'");
			}
			// With a null iDialog only an empty FRAME tag is written and null is returned.
			iDocumentWriter.writeln(">");
			return frame;
		}

		/// <summary>
		/// Writes a FRAME tag for a frame that already exists, using its name and current full URL
		/// as src.
		/// </summary>
		public static void renderFrame(CATHTMLFrame iFrame, CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, string iArgs)
		{
			iDocumentWriter.write("<FRAME");
			iDocumentWriter.write(" marginwidth=0 marginheight=0");
			if (iArgs != null)
			{
				iDocumentWriter.write(" ");
				iDocumentWriter.write(iArgs);
			}
			iDocumentWriter.write(" NAME='");
			iDocumentWriter.write(iFrame.getName());
			iDocumentWriter.write("'");
			iDocumentWriter.write(" src='");
			iDocumentWriter.write(iFrame.getFullURL());
			iDocumentWriter.write("'");
			iDocumentWriter.writeln(">");
		}

		[JavaFlags(4)]
		public CATJdgFrameImpl(CATJdgFrameImpl iParent, string iName)
		{
			_children = null;
			_needRefresh = false;
			_killed = false;
			_name = iName;
			_parent = iParent;
			// Registration keeps child names unique: an existing child with this name is
			// destroyed, and with it its subtree.
			if (_parent != null && iName != null)
			{
				CATJdgFrameImpl existing = (CATJdgFrameImpl)_parent.getChild(iName);
				if (existing != null)
				{
					java.lang.System.@out.println("Warning: frame " + _parent + " already has a child named '" + iName + "' :" + existing + " it will be destroyed.");
					existing.destroy();
				}
				if (_parent._children == null)
				{
					_parent._children = new java.util.Vector();
				}
				// Appended last, so children keep creation order in getChildren and
				// renderRefreshScripts.
				_parent._children.addElement(this);
			}
			_trace.traceText("New: " + this);
		}

		public override string ToString()
		{
			return CATPrivate.getShortClassName(ObjectImpl.getClass(this)) + "(" + getPath() + ")";
		}

		public virtual string getName()
		{
			return _name;
		}

		public virtual CATHTMLFrame getParent()
		{
			return _parent;
		}

		/// <summary>
		/// Climbs parents to the window's top frame; openers are not followed, so a secondary
		/// window is its own top.
		/// </summary>
		public virtual CATHTMLFrame getTop()
		{
			if (_parent == null)
			{
				return this;
			}
			return _parent.getTop();
		}

		public virtual CATHTMLFrame getChild(string iName)
		{
			if (_children == null || iName == null)
			{
				return null;
			}
			Enumeration enumeration = _children.elements();
			while (enumeration.hasMoreElements())
			{
				CATJdgFrameImpl frame = (CATJdgFrameImpl)enumeration.nextElement();
				// Exact, case-sensitive match; the first child found wins.
				if (StringImpl.compareTo(frame.getName(), iName) == 0)
				{
					return frame;
				}
			}
			return null;
		}

		public virtual CATHTMLFrame[] getChildren()
		{
			// Returns null, not an empty array, when there are no children, so callers must test
			// for null.
			if (_children == null || _children.size() == 0)
			{
				return null;
			}
			CATJdgFrameImpl[] array = new CATJdgFrameImpl[_children.size()];
			_children.copyInto(array);
			return array;
		}

		public virtual void destroy()
		{
			_trace.traceText("Destroy: " + this);
			_killed = true;
			// Clearing root and URL first removes the destroy callback from the old root dialog.
			setRoot(null);
			setURL(null);
			if (_children != null)
			{
				// Each child's destroy removes it from this vector through the last branch below,
				// so the vector shrinks and the loop ends; children are destroyed last to first.
				while (_children.size() > 0)
				{
					((CATJdgFrameImpl)_children.lastElement()).destroy();
				}
				_children.removeAllElements();
				_children = null;
			}
			if (_parent != null && _parent._children != null)
			{
				// getChild(_name) resolves to this frame, since names under a parent are kept
				// unique.
				_parent._children.removeElement(_parent.getChild(_name));
			}
		}

		/// <summary>
		/// Names joined with dots from the top, e.g. "top.main.list"; this path is what getFullURL
		/// sends as the JdgFrame parameter and what Jdg_refreshFrame receives.
		/// </summary>
		public virtual string getPath()
		{
			if (_parent == null)
			{
				return _name;
			}
			return _parent.getPath() + "." + _name;
		}

		public virtual bool isRefreshNeeded()
		{
			return _needRefresh;
		}

		public virtual void needRefresh()
		{
			_needRefresh = true;
		}

		/// <summary>
		/// Clears the refresh flag and pending scripts of this frame and its whole subtree; the
		/// script buffer is emptied, not released.
		/// </summary>
		public virtual void setRefreshed()
		{
			if (_scripts != null)
			{
				_scripts.setLength(0);
			}
			_needRefresh = false;
			if (_children == null)
			{
				return;
			}
			Enumeration enumeration = _children.elements();
			while (enumeration.hasMoreElements())
			{
				((CATJdgFrameImpl)enumeration.nextElement()).setRefreshed();
			}
		}

		/// <summary>
		/// Nearest ancestor whose flag is set, or null when none is, this frame itself excluded.
		/// </summary>
		public virtual CATHTMLFrame getAncestorFrameToRefresh()
		{
			if (_parent == null)
			{
				return null;
			}
			if (_parent.isRefreshNeeded())
			{
				return _parent;
			}
			return _parent.getAncestorFrameToRefresh();
		}

		[System.Obsolete]
		public virtual CATHTMLFrame getFrameByChild(CATDialog iDialog)
		{
			return this;
		}

		public virtual CATHTMLFrame getOpener()
		{
			return _opener;
		}

		public virtual void onCheckStatus(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			// Still no root and no URL at the end of event processing means nothing reused the
			// frame, so it is removed.
			if (_root == null && _url == null)
			{
				destroy();
			}
			else
			{
				_trace.traceText("Frame " + this + " saved (new Root Dialog or URL).");
			}
		}

		public virtual void onDialogDestroyed(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			// Destruction is deferred to onCheckStatus at the end of the event, giving the handler
			// a chance to assign a new root or URL first.
			CATPrivate.registerToEndOfEventProcessing(iDialog.getSession(), this, "onCheckStatus", null);
			setRoot(null);
		}

		public virtual CATDialog getRoot()
		{
			return _root;
		}

		public virtual void setRoot(CATDialog iRoot)
		{
			// The session manager is bound on the first call, even with a null root, from the
			// root's session or else the current one.
			if (_sm == null)
			{
				_sm = (CATHTMLSessionManager)CATSessionManager.getSessionManager((iRoot != null) ? iRoot.getSession() : CATSession.getCurrentSession());
			}
			if (iRoot == _root)
			{
				return;
			}
			// The destroy callback moves with the root, so only the current root can trigger
			// onDialogDestroyed.
			if (_root != null)
			{
				_root.removeCallback(_root.getDestroyNotification(), this, "onDialogDestroyed", null);
			}
			// A root and an explicit URL are exclusive: setting a root drops the URL.
			_url = null;
			_root = iRoot;
			if (_root != null)
			{
				_root.addCallback(_root.getDestroyNotification(), this, "onDialogDestroyed", null);
			}
			needRefresh();
		}

		public virtual void setURL(string iURL)
		{
			// Drops any root first; a null-to-null change leaves the refresh flag untouched, while
			// setting any non-null URL, even the same one, flags a refresh.
			setRoot(null);
			if (_url == null && iURL == null)
			{
				return;
			}
			_url = iURL;
			needRefresh();
		}

		public virtual void setStyleManager(CATIFrameStyleManager iStyleManager)
		{
			_styleManager = iStyleManager;
		}

		public virtual CATIFrameStyleManager getStyleManager()
		{
			return _styleManager;
		}

		/// <summary>
		/// Code may contain "^this^", replaced by this frame's JavaScript path when the scripts are
		/// emitted.
		/// </summary>
		public virtual void addLocalScript(string iCode)
		{
			if (_scripts == null)
			{
				_scripts = new StringBuffer(StringImpl.length(iCode) + 1);
			}
			_scripts.append(iCode);
			// Each piece is newline-terminated so consecutive pieces do not run together.
			if (!StringImpl.endsWith(iCode, "\n"))
			{
				_scripts.append("\n");
			}
		}

		/// <summary>
		/// Builds the expression that reaches this frame from a script running in iFromFrame's
		/// window. Example: frame path "top.main.list" seen from the same window gives
		/// "top.frames['main'].frames['list']"; seen from a window this one opened,
		/// "top.opener.frames['main'].frames['list']". Returns null when the windows are not linked
		/// that way.
		/// </summary>
		private string getJavascriptVariable(CATHTMLFrame iFromFrame)
		{
			CATHTMLFrame top = getTop();
			CATHTMLFrame fromTop = ((iFromFrame != null) ? iFromFrame.getTop() : top);
			string rootVariable = null;
			if (top == fromTop)
			{
				rootVariable = "top";
			}
			else if (fromTop.getOpener() == top)
			{
				rootVariable = "top.opener";
			}
			else
			{
				return null;
			}
			StringBuffer stringBuffer = new StringBuffer();
			// Each step prepends a segment, so segments end up ordered from the top down.
			for (CATHTMLFrame frame = this; frame != top; frame = frame.getParent())
			{
				stringBuffer.insert(0, ".frames['" + frame.getName() + "']");
			}
			stringBuffer.insert(0, rootVariable);
			return stringBuffer.ToString();
		}

		public virtual void renderRefreshScripts(StringBuffer iBuffer, CATHTMLFrame iFromFrame)
		{
			_trace.traceText("renderRefreshScripts: " + this);
			// The requesting frame is being rendered by this response, so it and its subtree only
			// need marking as refreshed.
			if (this == iFromFrame)
			{
				setRefreshed();
				return;
			}
			if (!isRefreshNeeded())
			{
				if (_scripts != null)
				{
					string javascriptVariable = getJavascriptVariable(iFromFrame);
					if (javascriptVariable == null)
					{
						// The frame cannot be reached from the requesting window, so the queued
						// scripts are dropped by switching to a full refresh of this frame.
						needRefresh();
						renderRefreshScripts(iBuffer, iFromFrame);
						return;
					}
					string scripts = _scripts.ToString();
					_scripts = null;
					int start = 0;
					int index;
					int markerIndex;
					// Copies the scripts and replaces each "^this^". Example: "^this^.x=1;\n"
					// gives index 0, nothing before it, the variable is appended, start becomes 6,
					// no further marker, then ".x=1;\n" is appended.
					for (; start < StringImpl.length(scripts); start = markerIndex + StringImpl.length("^this^"))
					{
						index = StringImpl.indexOf(scripts, "^this^", start);
						if (index < 0)
						{
							break;
						}
						if (index > start)
						{
							iBuffer.append(StringImpl.substring(scripts, start, index));
						}
						iBuffer.append(javascriptVariable);
						markerIndex = index;
					}
					if (start < StringImpl.length(scripts))
					{
						iBuffer.append(StringImpl.substring(scripts, start));
					}
				}
				// Frames that need no refresh themselves still pass the call on, because a
				// descendant may need a refresh or have scripts.
				CATHTMLFrame[] children = getChildren();
				if (children != null)
				{
					for (int i = 0; i < children.Length; i++)
					{
						((CATJdgFrameImpl)children[i]).renderRefreshScripts(iBuffer, iFromFrame);
					}
				}
				return;
			}
			CATHTMLFrame top = getTop();
			CATHTMLFrame fromTop = ((iFromFrame != null) ? iFromFrame.getTop() : top);
			string topVariable = null;
			if (top == fromTop)
			{
				topVariable = "top";
			}
			else if (fromTop.getOpener() == top)
			{
				topVariable = "top.opener";
			}
			// The two windows are not linked through top or opener, so the whole target window is
			// opened anew from its top frame's URL and name.
			if (topVariable == null)
			{
				if (fromTop.getOpener() == null)
				{
					iBuffer.append("top");
				}
				else
				{
					iBuffer.append("top.opener");
				}
				iBuffer.append(".open('");
				string url = top.getFullURL();
				StringBuffer escaped = new StringBuffer(StringImpl.length(url));
				// Escapes quotes, angle brackets, backslashes, newlines and tabs before the URL
				// goes inside the single-quoted open() argument.
				for (int j = 0; j < StringImpl.length(url); j++)
				{
					switch (StringImpl.charAt(url, j))
					{
					case '"':
						escaped.append("\\&quot;");
						break;
					case '\'':
						escaped.append("\\&#039;");
						break;
					case '<':
						escaped.append("&lt;");
						break;
					case '>':
						escaped.append("&gt;");
						break;
					case '\\':
						escaped.append("\\\\");
						break;
					case '\n':
						escaped.append("\\n");
						break;
					case '\t':
						escaped.append("\\t");
						break;
					default:
						escaped.append(StringImpl.charAt(url, j));
						break;
					}
				}
				url = escaped.ToString();
				iBuffer.append(url);
				iBuffer.append("','");
				iBuffer.append(top.getName());
				iBuffer.append("','");
				CATSize size = _size;
				// Window size when none was fixed: the root dialog's computed size plus 50 wide
				// and 60 high, at least 200x150. Example: 120x80 becomes 170x140, then 200x150.
				// With no root, 800x600.
				if (size == null)
				{
					if (_root != null)
					{
						size = ((CATHTMLWidgetRenderer)_root.getExtension("html")).computeSize(_root);
						size.h += 60;
						size.w += 50;
						size.w = Math.max(size.w, MIN_WIN_SIZE.w);
						size.h = Math.max(size.h, MIN_WIN_SIZE.h);
					}
					else
					{
						size = new CATSize(800, 600);
					}
				}
				iBuffer.append("width=");
				iBuffer.append(StringImpl.valueOf(size.w));
				iBuffer.append(",height=");
				iBuffer.append(StringImpl.valueOf(size.h));
				if (isShowingURL())
				{
					iBuffer.append(SHOW_URL_OPTIONS);
				}
				else
				{
					iBuffer.append(HIDE_URL_OPTIONS);
				}
				iBuffer.append("');\n");
				// The new window loads its whole tree, so all its frames are marked refreshed.
				top.setRefreshed();
			}
			else
			{
				string fullURL = getFullURL();
				// A null URL only happens for a main window with no root and no URL; the
				// browser-side helper then reloads from the top variable.
				if (fullURL == null)
				{
					iBuffer.append("Jdg_smartReload(");
					iBuffer.append(topVariable);
					iBuffer.append(");\n");
				}
				else
				{
					iBuffer.append("Jdg_refreshFrame(");
					iBuffer.append(topVariable);
					iBuffer.append(",'");
					iBuffer.append(getPath());
					iBuffer.append("','");
					iBuffer.append(CATHTMLUtilities.encodeAsJsString(fullURL));
					iBuffer.append("',");
					// The final flag is true when the frame shows generated content, i.e. neither
					// a URL-showing main window nor an explicit URL.
					if (!isShowingURL() && _url == null)
					{
						iBuffer.append("true");
					}
					else
					{
						iBuffer.append("false");
					}
					iBuffer.append(");\n");
				}
			}
			setRefreshed();
		}

		/// <summary>
		/// An explicit URL wins. A main window showing its URL gets the servlet URI plus
		/// "/command/document" of its active command. Other frames get "/nocache/&lt;generated
		/// id&gt;?JdgFrame=&lt;path&gt;", the fresh id keeping each load distinct; a bare main
		/// window with no root and no opener returns null.
		/// </summary>
		public virtual string getFullURL()
		{
			if (_url != null)
			{
				return _url;
			}
			string url = CATServletManager.getURI(getSessionManager().getSession(), "html");
			if (isShowingURL())
			{
				if (getRoot() == null)
				{
					return url;
				}
				// A URL-showing frame needs a CATDocumentManager as root; any other root dialog
				// makes this cast throw.
				CATDocumentManager documentManager = (CATDocumentManager)getRoot();
				CATDialog command = documentManager.getCommand();
				if (command != null && command.getName() != null)
				{
					url = url + "/" + command.getName();
					string document = CATDocumentManager.getDocument(command);
					if (document != null && StringImpl.length(document) > 0)
					{
						url = url + "/" + document;
					}
				}
				return url;
			}
			if (getRoot() == null && getTop() == this && getOpener() == null)
			{
				return null;
			}
			url = url + "/nocache/" + CATPrivate.getGeneratedID(getSessionManager().getSession());
			url += "?JdgFrame=";
			url += getPath();
			return url;
		}

		/// <summary>
		/// Splits a path of the form "/command/document" after its first character. Examples:
		/// "/Edit/doc1" gives ["Edit","doc1"], "/Home" gives ["Home",""], null gives ["",""].
		/// </summary>
		private string[] decodeCmdAndDoc(string iURL)
		{
			if (iURL == null)
			{
				string[] array = new string[2];
				array[0] = "";
				array[1] = "";
				return array;
			}
			string command = null;
			string document = null;
			int slash = StringImpl.indexOf(iURL, 47, 1);
			if (slash >= 0)
			{
				command = StringImpl.substring(iURL, 1, slash);
				document = StringImpl.substring(iURL, slash + 1);
			}
			else
			{
				command = StringImpl.substring(iURL, 1);
				document = "";
			}
			string[] result = new string[2];
			result[0] = command;
			result[1] = document;
			return result;
		}

		public virtual void translateURL(string iURL)
		{
			// Only a main window that shows its URL maps browser paths to commands; other frames
			// ignore the call.
			if (!isShowingURL() || getRoot() == null)
			{
				return;
			}
			if (iURL == null)
			{
				// A null URL means the home command, from the CATDialogHome setting or "/Home",
				// with a leading slash ensured.
				iURL = getRoot().getSession().getEnv().getValue("CATDialogHome", "/Home");
				if (!StringImpl.startsWith(iURL, "/"))
				{
					iURL = "/" + iURL;
				}
			}
			string[] parts = decodeCmdAndDoc(iURL);
			((CATDocumentManager)getRoot())._internalDoActivate(true, parts[0], parts[1]);
		}

		[JavaFlags(4)]
		public virtual string hasURLChanged(string iURL)
		{
			if (!isShowingURL() || getRoot() == null)
			{
				return null;
			}
			string[] parts = decodeCmdAndDoc(iURL);
			string commandName = null;
			string documentName = null;
			CATDocumentManager documentManager = (CATDocumentManager)getRoot();
			CATDialog command = documentManager.getCommand();
			if (command != null && command.getName() != null)
			{
				commandName = command.getName();
				documentName = CATDocumentManager.getDocument(command);
			}
			// Missing names compare as empty strings, matching what decodeCmdAndDoc returns for
			// absent parts.
			if (commandName == null)
			{
				commandName = "";
			}
			if (documentName == null)
			{
				documentName = "";
			}
			if (StringImpl.equals(parts[0], commandName) && StringImpl.equals(parts[1], documentName))
			{
				return null;
			}
			return getFullURL();
		}

		/// <summary>
		/// True only for a parentless window without an opener that has a root dialog, i.e. the
		/// main window showing an application.
		/// </summary>
		public virtual bool isShowingURL()
		{
			if (getParent() != null)
			{
				return false;
			}
			if (getOpener() != null)
			{
				return false;
			}
			if (_root == null)
			{
				return false;
			}
			return true;
		}

		public virtual void refreshOn(CATDialog iSource, CATNotification iNotification)
		{
			// Later notifications of iNotification from iSource flag this frame through
			// onInternalChange.
			iSource.addCallback(iNotification, this, "onInternalChange", null);
		}

		public virtual void onInternalChange(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			if (_killed)
			{
				_trace.traceText(" -> warning: zombie window: " + this + " called ");
			}
			// Changes in dialogs that are not displayed do not cause a refresh.
			if (iDialog.isDisplayed())
			{
				_trace.traceText("onInternalChange: " + iDialog.getPath() + " (" + iNotification + ") -> refresh.");
				needRefresh();
			}
		}

		public virtual void needRefresh(CATDialog iDialog)
		{
			needRefresh();
		}

		[System.Obsolete]
		public virtual string getId()
		{
			// Returns the current writer's form name, or "Root0" when no writer is set; render
			// uses this as the ID sent to the callback servlet.
			if (_curWriter == null)
			{
				return "Root0";
			}
			return _curWriter.getFormName();
		}

		[System.Obsolete]
		public virtual CATHTMLFrame getTopFrame()
		{
			return this;
		}

		public virtual CATHTMLFrame getFrame()
		{
			return this;
		}

		public virtual void setSessionManager(CATHTMLSessionManager iSM)
		{
			_sm = iSM;
		}

		/// <summary>
		/// Resolves in order: own manager, parent's, opener's, then the current session's manager,
		/// which is cached only in this last case.
		/// </summary>
		public virtual CATHTMLSessionManager getSessionManager()
		{
			if (_sm != null)
			{
				return _sm;
			}
			if (getParent() != null)
			{
				return ((CATJdgFrameImpl)getParent()).getSessionManager();
			}
			if (getOpener() != null)
			{
				return ((CATJdgFrameImpl)getOpener()).getSessionManager();
			}
			_sm = (CATHTMLSessionManager)CATSessionManager.getSessionManager(CATSession.getCurrentSession());
			return _sm;
		}

		public virtual CATDocumentManager getDocumentManager()
		{
			return CATPrivate.getTopDocMgr(_root);
		}

		public virtual CATBrowserProperties getBrowser()
		{
			return getSessionManager().getBrowser();
		}

		public virtual string getIconURI(string iName)
		{
			return getSessionManager().getIconURI(iName);
		}

		public virtual string getResourceURI(string iName)
		{
			return getSessionManager().getResourceURI(iName);
		}

		public virtual string getName(CATDialog iDialog)
		{
			return CATHTMLSessionManager.getHTMLName(iDialog);
		}

		[System.Obsolete]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void render(OutputStream iStream, string iServletURL, Hashtable parameters)
		{
		}

		/// <summary>
		/// Synchronized on this instance, so renders through the same frame run one at a time.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void render(CATHTMLDocumentWriter documentWriter, CATDialog iDialog, CATRect iPosition)
		{
			if (iDialog == null)
			{
				return;
			}
			// Registered before the visibility test so that a hidden dialog which becomes visible
			// still flags a refresh.
			iDialog.addCallback(CATPrivate._refreshVisibility, this, "onInternalChange", null);
			if (!iDialog.getVisibility())
			{
				return;
			}
			if (iDialog.getAsyncRefreshable())
			{
				CATAsyncCallbackServer callbackServer = (CATAsyncCallbackServer)CATServerManager.getServer(iDialog.getSession().getEnv(), "CATAsyncCallback");
				// Method 1 makes the callback servlet watch the dialog and, once per document,
				// adds an onLoad script that points the hidden iframe "CB" at the callback URL;
				// method 2 adds, once per document, a timed full page reload using the server's
				// interval.
				if (callbackServer.getMethod() == 1)
				{
					CATHTMLCallbackServlet.listen(iDialog);
					if (!documentWriter.isScriptWritten("CallbackInit"))
					{
						StringBuffer script = new StringBuffer();
						script.append("<script language=Javascript>\n");
						script.append("function initCallback() {\n");
						script.append("var callbackRequestURL='" + CATServletManager.getURI(iDialog.getSession(), "hcb") + "?ID=" + getId() + "';\n");
						script.append("getHiddenIframe(window, 'CB').location.replace(callbackRequestURL);\n");
						script.append("}\n");
						script.append("</script>\n");
						documentWriter.writeScript("CallbackInit", script.ToString());
						documentWriter.addBodyEventHandler("onLoad", "initCallback();");
					}
				}
				else if (callbackServer.getMethod() == 2 && !documentWriter.isScriptWritten("AutoRefresh"))
				{
					StringBuffer refreshScript = new StringBuffer();
					refreshScript.append("<script language=Javascript>\n");
					refreshScript.append("function autoRefresh() {\n");
					refreshScript.append("setTimeout(\"window.location.reload(true)\"," + callbackServer.getInterval() + ");\n");
					refreshScript.append("}\n");
					refreshScript.append("</script>\n");
					documentWriter.writeScript("AutoRefresh", refreshScript.ToString());
					documentWriter.addBodyEventHandler("onLoad", "autoRefresh();");
				}
			}
			object extension = iDialog.getExtension("html");
			// A dialog without an "html" extension produces no output.
			if (extension != null)
			{
				documentWriter.newline();
				documentWriter.write("<!-- Render '");
				documentWriter.write(iDialog.getPath());
				documentWriter.write("' (");
				string name = ObjectImpl.getClass(iDialog).getName();
				int dot = StringImpl.lastIndexOf(name, 46);
				// The HTML comment shows the class name after its last dot, or the full name when
				// there is no dot past the first character.
				documentWriter.write((dot <= 0) ? name : StringImpl.substring(name, dot + 1));
				documentWriter.writeln(") -->");
				documentWriter.addIndent();
				((CATHTMLWidgetRenderer)extension).render(this, documentWriter, iDialog, iPosition);
				documentWriter.removeIndent();
				documentWriter.newline();
			}
		}

		public virtual CATSize getSize(object iDialog)
		{
			// Same computation renderRefreshScripts uses before adding window margins; the
			// argument must be a CATDialog with an "html" extension.
			return ((CATHTMLWidgetRenderer)((CATDialog)iDialog).getExtension("html")).computeSize((CATDialog)iDialog);
		}

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
