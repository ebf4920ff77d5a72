using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjdialog.catjdghtml.impl;

namespace com.quavanex.catjdialog.catjdghtml
{
/// <summary>
/// Handles the browser's tree requests (Collapse, Expand, Select) for one tree widget, applies them
/// to the tree through a notification list, then flushes the scripts queued for the hidden request
/// frame.
/// </summary>
public class CATTreeServlet : CATServlet
{
private static CATIMonitor _trace = CATMonitorFactory.getInstance().getMonitor("CATJDialog.CATTreeServlet");
#region Constructors
public CATTreeServlet()
{
}
#endregion
#region Methods
[JavaThrownExceptions("1;java/io/IOException;")]
public override void request(string iPathInfo, CATSession iSession, CATServletRequest iRequest)
{
CATHTMLServlet.renderPage(this, iPathInfo, iSession, iRequest);
}

public virtual void processRequest(string iPath, CATSession iSession, CATServletRequest iRequest, CATHTMLDocumentWriter iWriter)
{
/*##BEGIN_NLS##*/
iWriter.includeScript("CATJDialog.js");
CATHTMLSessionManager lMgr = (CATHTMLSessionManager) CATSessionManager.getSessionManager(iSession);
CATIJdgFrame lJdgFrame = (lMgr != null) ? lMgr.getJdgFrame(iRequest.getParameter("JdgFrame")) : null;
// A missing session manager or frame means the session is gone, so the page only redirects to
// logout and no tree state is touched.
if (lJdgFrame == null)
{
string url = CATLogoutServlet.getUrlToLogoutServlet(iSession, false, null, null, 1);
_trace.traceText("Session timeouted. Redirect to :"+url);
iWriter.addBodyEventHandler("onLoad", "Jdg_redirect('"+url+"',top);", false);
return;
}
CATJdgFrameImpl lFrame = CATJdgFrameImpl.getRequestHiddenFrame(lJdgFrame);
string formName = iRequest.getParameter("JdgForm");
CATTree root = (CATTree) lMgr.getComponent(iRequest.getParameter("Root"));
string action = iRequest.getParameter("Action");
// A missing Action is treated as empty, so no branch matches and only the event processing and
// script flush below run.
if (action == null)
action = "";
CATRecord rs = root.getRecordSupport();
CATNotificationList nl = new CATNotificationList();

// Expand/Collapse
if (action.Equals("Collapse"))
{
string[] keyPath = null;
// In key path mode the node parameter carries the whole path from the root, otherwise it carries a
// single key.
if (root.isKeyPathMode())
{
keyPath = CATHTMLUtilities.decodeIDPath(iRequest.getParameter("Node"));
root._internalCollapseKeyPath(nl, keyPath);
}
else
{
string key = CATHTMLUtilities.decodeID(iRequest.getParameter("Node"));
keyPath = new string[]{key};
root._internalCollapse(nl, key);
}

// A collapse can hide selected nodes, so the browser sends its current selection with it and it is
// applied in the same notification list.
string sel = iRequest.getParameter("Selection");
if (sel != null)
{
CATHTMLWidgetRenderer renderer = (CATHTMLWidgetRenderer) root.getExtension("html");
renderer.translateMessage(nl, root, sel, "Selection");
}
}
else if (action.Equals("Expand"))
{
string[] keyPath = null;
if (root.isKeyPathMode())
{
keyPath = CATHTMLUtilities.decodeIDPath(iRequest.getParameter("Node"));
root._internalExpandKeyPath(nl, keyPath);
}
else
{
string key = CATHTMLUtilities.decodeID(iRequest.getParameter("Node"));
keyPath = new string[]{key};
root._internalExpand(nl, key);
}
string jsVarToTreeFrame = "parent";
 lJdgFrame.addLocalScript(getRefreshTreeNodeScript(root, keyPath, "^this^", formName));
}
else if (action.Equals("Select"))
{
CATHTMLWidgetRenderer renderer = (CATHTMLWidgetRenderer) root.getExtension("html");
renderer.translateMessage(nl, root, iRequest.getParameter("Sel"), "Selection");
}

// Listeners are told before the queued notifications are flushed and after the flush completes;
// keep this order so callbacks see a consistent state.
CATPrivate.fireBeforeEventProcessing(iSession, nl);
nl.flush();
CATPrivate.fireEndOfEventProcessing(iSession);

// Must come last so scripts added by callbacks during the flush reach the response.
lMgr.flushScripts(lFrame, iWriter);
/*##END_NLS##*/
}

/**
 * Returns a javascript function that refreshes the tree
 * knowing selection status and the current tree model
 * @param iTree the tree
 * @param iKeyPath the part in tree containing key path to
 * update. Should be the same as in a selection specific listener called
 * method. E.g. <tt>AsyncMessageEvent.getKeyPath()</tt>.
 * @param jsVarToTreeFrame a javascript variable naming
 * the frame containing tree methods.
 * @param iFormName the name of form for 
 */
public static string getRefreshTreeNodeScript(CATTree iTree, string[] iKeyPath, string jsVarToTreeFrame, string iFormName)
{
// Builds a script that defines treeArray for the subtree at the key path and calls
// JdgTree_refreshNode on the frame only if the frame variable is set.
java.lang.StringBuffer sb = new java.lang.StringBuffer();

sb.append("  var treeArray = ");
renderTreeAsJSArray(iTree, iKeyPath, sb);
sb.append(";\n");

sb.append("  if("+jsVarToTreeFrame+")\n");
sb.append("    "+jsVarToTreeFrame+".JdgTree_refreshNode(");
sb.append("\"");
sb.append(CATHTMLUtilities.encodeIDPath(iKeyPath));
sb.append("\"");
sb.append(", treeArray, \"" + CATHTMLSessionManager.getHTMLName(iTree) + "\", ");
sb.append(iTree.hasMenu());
sb.append(", ");
sb.append(iTree.hasCallback(iTree.getSelectionNotification()));
sb.append(", true);\n");

return sb.ToString();
}

/**
 * Render a tree subtree as a javascript array.
 * @param iTree the tree
 * @param iKeyPath the path to the subtree in the tree whose values are immutable,
 * and whose representation in the tree is complete
 */
[JavaFlags(12)]public static void renderTreeAsJSArray(CATTree iTree, string[] iKeyPath, java.lang.StringBuffer sb)
{
// Without a key path model nothing is appended, so a caller embedding the output gets an empty
// value.
CATKeyPathTreeModel model = iTree.getKeyPathModel();
if (model == null)
return;
// do not use tree._isExpand, since expansion may be temporary by designe
bool isExpanded = iTree.isKeyPathExpanded(iKeyPath);
// A null node info is rendered as the literal null so the array stays well formed for the client.
CATTreeNodeInfo nodeInfo = model.getNodeInfo(iTree, iKeyPath, isExpanded);
if (nodeInfo == null)
{
sb.append("null");
return;
}

// Open array
sb.append("[");

// Status
if (!nodeInfo.isExpandable())
sb.append("0");
else if (!isExpanded)
sb.append("1");
else
sb.append("2");
sb.append(",");

// Key
sb.append("\"");
// Only the last key is sent; the client rebuilds the path from the node's position in the nested
// arrays.
sb.append(CATHTMLUtilities.encodeID(iKeyPath[iKeyPath.Length-1]));
sb.append("\",");


// Add label (used in an overview
sb.append("\"");
sb.append(CATUtilities.encodeToJsString(nodeInfo.getLabel()));
sb.append("\",");

// Icon uri
string iconURI = nodeInfo.getIcon();
if (iconURI == null)
sb.append("null");
else
{
sb.append("\"");
sb.append(CATUtilities.encodeToJsString(iconURI));
// An icon name with no dot gets .gif appended, so "folder" becomes "folder.gif"; "a.png" is left
// as is.
if (iconURI.IndexOf('.') < 0)
sb.append(".gif");
sb.append("\"");
}

// If tree is expandable
if (nodeInfo.isExpandable())
{
// Children array, if expanded
if (isExpanded)
{
// Add path to children
sb.append(",");
// New line
sb.append("[");

// For all children
string[] childrenKeys = nodeInfo.getChildrenKeys();
if (childrenKeys != null && childrenKeys.Length > 0)
{
// One buffer is reused for all children: the parent path is copied once and only the last slot
// changes per child, so a path of length 2 gives child paths of length 3.
string[] childrenKeyPath = new string[iKeyPath.Length+1];
System.Array.Copy(iKeyPath, 0, childrenKeyPath, 0, iKeyPath.Length);
for (int i=0; i<childrenKeys.Length; i++)
{
// Separator
if (i != 0)
sb.append(", ");
// Render child tree recursively
childrenKeyPath[childrenKeyPath.Length-1] = childrenKeys[i];
// Recursion follows only expanded nodes, so output size tracks what the user has opened.
renderTreeAsJSArray(iTree, childrenKeyPath, sb);
}
}

// Close children array
sb.append("]");
}
}

// Close array
sb.append("]");
}
#endregion
}
}
