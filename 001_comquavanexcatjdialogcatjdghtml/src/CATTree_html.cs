using System;
using com.ms.vjsharp.cor;
using System.Text;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjdialog.catjdghtml.impl;

namespace com.quavanex.catjdialog.catjdghtml
{
/// <summary>
/// Renders a tree as a client-side JavaScript tree and keeps browser selection and content in step
/// through callbacks that queue scripts on the frame.
/// </summary>
public class CATTree_html : CATHTMLWidgetRenderer, CATIWidgetMenuSupport
{
private static CATIMonitor _trace = CATMonitorFactory.getInstance().getMonitor("CATJDialog.CATTree_html");

/// <summary>
/// Callback data compares equal by tree only, so registrations for the same tree match regardless
/// of frame or form.
/// </summary>
[JavaFlags(42)]private class CallbackData
{
public  CATTree _tree;
public  CATHTMLFrame _frame;
public  string _formName;
public CallbackData(CATTree iTree, CATHTMLFrame iFrame, string iFormName)
{
_tree = iTree;
_frame = iFrame;
_formName = iFormName;
}
public override bool Equals(object iObject)
{
if ((!(iObject is CallbackData)))
return false;
CallbackData c = (CallbackData) iObject;
return c._tree.Equals(_tree);
}
}
#region Constructors
public CATTree_html()
{
}
#endregion
#region Methods
/**
 * Callback for selection processing
 */
public virtual void onNewSelection(CATDialog iDialog, CATNotification iNotification, object iData)
{
/*##BEGIN_NLS##*/
CATTree_html self = this; // cache trick
CATTree tree = (CATTree) iDialog;
// Hidden trees get no script, since there is no client tree to update.
if ((!tree.isDisplayed()))
return;
CallbackData cbData = (CallbackData) iData;

string selEncoded = self.getEncodedSelection(tree);
// An empty string clears the selection on the client instead of sending null.
if (selEncoded == null)
selEncoded = "";

// Update asynchronously the tree selection
CATHTMLSessionManager mgr = (CATHTMLSessionManager) CATSessionManager.getSessionManager(tree.getSession());
string jsScript = "^this^"+
".JdgTree_setSelection('"+cbData._formName+"','"
+ CATHTMLSessionManager.getHTMLName(tree) + "','"+selEncoded+"',true);";
cbData._frame.addLocalScript(jsScript);
_trace.traceText("Asynchronous tree selection script: "+jsScript);
/*##END_NLS##*/
}

/**
 * Callback called to refresh the tree. It actually partially
 * cashes the tree so that it's reproduced, and does not redraws it from
 * model+latest selection.
 */
public virtual void onContentChanged(CATDialog iDialog, CATNotification iNotification, object iData)
{
/*##BEGIN_NLS##*/
CallbackData cbData = (CallbackData) iData;
// The cache is dropped before the display check, so a hidden tree is still rebuilt from the model
// when next shown.
CATHTMLUtilities.invalidateDataCaching(cbData._tree);
if ((!cbData._tree.isDisplayed()))
return;
cbData._frame.needRefresh();
/*##END_NLS##*/
}

/**
 * Callback called to refresh the tree, local to a given path.
 * It actually partially cashes the tree so that it's reproduced,
 * and does not redraws it from model+latest selection.
 */
public virtual void onNodeRefresh(CATDialog iDialog, CATNotification iNotification, object iData)
 {
/*##BEGIN_NLS##*/
CallbackData cbData = (CallbackData) iData;
// Same as a full refresh: the cache must go even when nothing is sent now.
CATHTMLUtilities.invalidateDataCaching(cbData._tree);
if ((!cbData._tree.isDisplayed()))
return;

// Print the javascript function to refresh the node
string[] keyPath = ((CATNodeRefreshNotification)iNotification).getKeyPath();

// Update asynchronously the tree
// Delegate to servlet side code
string jsScript = CATTreeServlet.getRefreshTreeNodeScript(cbData._tree, keyPath, "^this^", cbData._formName);
cbData._frame.addLocalScript(jsScript);
_trace.traceText("Asynchronous refresh tree node script: "+jsScript);
/*##END_NLS##*/
}

[JavaThrownExceptions("1;java/io/IOException;")]
public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, 
CATDialog iDialog, CATRect iPosition)
{
/*##BEGIN_NLS##*/
// Add callbacks
CATTree tree = (CATTree) iDialog;
// Callbacks are registered on every render, bound to the current frame and form name.
CallbackData cbData = new CallbackData(tree, iRenderer.getFrame(), iDocumentWriter.getFormName());
tree.addCallback(CATPrivate._refreshScrollbar, this, "onNewSelection", cbData);
iDialog.addCallback(CATPrivate._refreshTree, this, "onContentChanged", cbData);
iDialog.addCallback(new CATNodeRefreshNotification(""), this, "onNodeRefresh", cbData);

renderJavascript(iRenderer, iDocumentWriter, iDialog, iPosition);
/*##END_NLS##*/
}

[JavaThrownExceptions("1;java/io/IOException;")]
public virtual void renderApplet(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, 
CATDialog iDialog, int iIndentOFF)
{
/*##BEGIN_NLS##*/
iDocumentWriter.write("<Applet width=100% height=100% code=com.quavanex.catjdialog.catjdgawtclt.CATJDialogApplet");
// The archive list is fixed, so the length check below is always true.
string[] jCatpaths = new string[]{"CATJdgAwtClt.jar", "CATJDialog.jar", "CATJSystem.jar", "CATJdgAwtObj.jar", "CATJdgTheme.jar"};
if (jCatpaths.Length >= 1)
{
string javaDocPath = CATServletManager.getURI(iDialog.getSession(), "file") + "/docs/java/";
iDocumentWriter.write(" archive='" + javaDocPath + jCatpaths[0]);
for (int i=1; i<jCatpaths.Length; i++)
iDocumentWriter.write("," + javaDocPath + jCatpaths[i]);
iDocumentWriter.write("'");
}

iDocumentWriter.writeln(">");
iDocumentWriter.writeln("<Param Name=servlet Value='"+
CATServletManager.getURI(iDialog.getSession(),"xml") +"/'>");
iDocumentWriter.writeln("<Param Name=location Value='Browser'>");

// Built up the parameter string
string jParameters = "Root=" + iDialog.getPath();

// Export the parameters
iDocumentWriter.writeln("<Param Name=parameters Value='" + jParameters + "'>");

// Session id
iDocumentWriter.writeln("<Param Name=sessionID Value='"+ 
iDialog.getSession().getProperty("HTTP.Session") +"'>");

// End of the embedded applet
iDocumentWriter.writeln("</Applet>");
/*##END_NLS##*/
}

[JavaThrownExceptions("1;java/io/IOException;")]
public virtual void renderJavascript(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, 
CATDialog iDialog, CATRect iPosition)
{
/*##BEGIN_NLS##*/
CATTree_html self = this; // cache trick
CATTree tree = (CATTree) iDialog;

// Get HTML name for iDialog possibly a sub-dialog in the HTML hierarchy
string htmlname = iRenderer.getName(iDialog);

// Make sure that the page we are using has the tree code in it
iDocumentWriter.includeScript("Tree.js");
// Menu support is loaded only for trees that have a menu.
if (tree.hasMenu())
iDocumentWriter.includeScript("Menu.js");

// Make sure tree options are initialized (first time only)
self.writeTreeInitScript(iDocumentWriter, iDialog.getSession(), iRenderer);

// Write the previous selection in a hidden part
iDocumentWriter.addHiddenInput(htmlname+"&Selection", self.getEncodedSelection(tree));

CATHTMLFrame frame = iRenderer.getFrame();

// Never set to true here, so the scroll div always gets the Tree class.
bool canColResOK = false;

if (tree.getScrollable())
{

CATSize size = self.computeSize(tree);
// Browser type 5 sizes the scroll div from script on load and resize; other browsers are given a
// fixed-size table and spacer image.
if (iRenderer.getBrowser().getType() == 5)
{
iDocumentWriter.addBodyEventHandler("onLoad", "Jdg_initResizableDiv('DIV@"+htmlname
+"',"+size.w+","+size.h+")", true);
iDocumentWriter.addBodyEventHandler("onLoad", "Jdg_resizeDivs()");
iDocumentWriter.addBodyEventHandler("onResize", "Jdg_resizeDivs()");
}
else
{
iDocumentWriter.write("<TABLE border=0 cellpadding=0 cellspacing=0 height=0 width=");
iDocumentWriter.write(""+size.w);
iDocumentWriter.write("></TABLE>");
string iconPath = iRenderer.getIconURI("blank.gif");
iDocumentWriter.write("<img border=0 vspace=0 hspace=0 align=left src='");
iDocumentWriter.write(iconPath);
iDocumentWriter.write("' width=0 height="+size.h+">");
}
// Scrolled area
iDocumentWriter.write("<div");
iDocumentWriter.write(" id='DIV@"+htmlname+"'");
if (!canColResOK)
iDocumentWriter.write(" class=Tree");
iDocumentWriter.write(" style='width:100%;height:100%;overflow:auto;");
if (CATHTMLUtilities.isHtmlDebugMode(iDialog))
iDocumentWriter.write("background-color:aquamarine;border:2px dashed black;");
iDocumentWriter.writeln("'>");
}

iDocumentWriter.write("<table class=Tree cellspacing=0 cellpadding=0");
iDocumentWriter.write(" id='"+htmlname+"'");
iDocumentWriter.write(">");

// Compute tree from model
if (tree.getKeyPathModel() != null)
{
string treeArray = null;
// A cached array is reused as is, so it must be invalidated whenever content changes; the
// callbacks above do this.
if (CATHTMLUtilities.useDataCaching())
{
treeArray = CATHTMLUtilities.getDataCaching(tree);
if (treeArray == null)
	_trace.traceText("No DataCaching model. Using Model");
else
	_trace.traceText("Using DataCaching model.");

}

if (treeArray == null)
{
// Start recursive work: display root
string root = tree.getKeyPathModel().getRootKey(tree);

// First build the javascript describing the data
java.lang.StringBuffer sb = new java.lang.StringBuffer();
CATTreeServlet.renderTreeAsJSArray(tree, new string[]{root}, sb);
treeArray = sb.ToString();
}
// Print the tree instance in DOM
java.lang.StringBuffer sb2 = new java.lang.StringBuffer();

sb2.append("var treeArray = ");
sb2.append(treeArray);
sb2.append(";\n");

sb2.append("JdgTree_makeTree(treeArray, \"" + htmlname + "\", ");
sb2.append(tree.getDisplayRoot());
sb2.append(", ");
sb2.append(tree.getMultipleSelection());
sb2.append(", ");
sb2.append(tree.hasMenu());
sb2.append(", ");
sb2.append(tree.hasCallback(tree.getSelectionNotification()));
sb2.append(", ");
sb2.append(tree.isKeyPathMode());
sb2.append(", '"+iDocumentWriter.getFormName()+"');\n");

// Tree creation runs on page load, once the table it builds into exists.
iDocumentWriter.addBodyEventHandler("onLoad", sb2.ToString(), true);

// Cache information in tree for further loads of the same page
if (CATHTMLUtilities.useDataCaching())
CATHTMLUtilities.setDataCaching(tree, treeArray);
}

iDocumentWriter.writeln("</table>");
if (tree.getScrollable())
iDocumentWriter.writeln("</div>");

/*##END_NLS##*/
}

/// <summary>
/// Applies a browser selection to the tree; empty messages are ignored and only the Selection
/// message type is handled.
/// </summary>
public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, 
string iMessage, string iMessageEx)
{
/*##BEGIN_NLS##*/
if (iMessage == null || iMessage.Length == 0)
return;

_trace.traceText("translateMessage: ["+iMessageEx+"/"+iMessage+"]");

CATTree tree = (CATTree) iDialog;
if (iMessageEx.Equals("Selection"))
if (tree.isKeyPathMode())
if (tree.getMultipleSelection())
{
string[][] sel = CATHTMLUtilities.decodeIDPathArray(iMessage);
tree._internalSetSelectedKeyPaths(iNotifications, sel);
}
else
{
string[] sel = CATHTMLUtilities.decodeIDPath(iMessage);
tree._internalSetSelectedKeyPath(iNotifications, sel);
}
else
if (tree.getMultipleSelection())
{
string[] sel = CATHTMLUtilities.decodeIDArray(iMessage);
tree._internalSetSelectedKeys(iNotifications, sel);
}
else
{
string sel = CATHTMLUtilities.decodeID(iMessage);
tree._internalSetSelectedKey(iNotifications, sel);
}
/*##END_NLS##*/
}

/// <summary>
/// Returns an empty string, never null, when nothing is selected, in the encoding that matches the
/// tree's mode and multiplicity.
/// </summary>
private string getEncodedSelection(CATTree iTree)
{
string selectionEncoded = "";
// Selection
if (iTree.isKeyPathMode())
if (iTree.getMultipleSelection())
{
string[][] sels = iTree.getSelectedKeyPaths();
if (sels != null && sels.Length > 0)
selectionEncoded = CATHTMLUtilities.encodeIDPathArray(sels);
}
else
{
string[] sel = iTree.getSelectedKeyPath();
if (sel != null)
selectionEncoded = CATHTMLUtilities.encodeIDPath(sel);
}
else
if (iTree.getMultipleSelection())
{
string[] sel = iTree.getSelectedKeys();
if (sel != null && sel.Length > 0)
selectionEncoded = CATHTMLUtilities.encodeIDArray(sel);
}
else
{
string sel = iTree.getSelectedKey();
if (sel != null)
selectionEncoded = CATHTMLUtilities.encodeID(sel);
}
return selectionEncoded;
}

// Return the dimensions of the stringArray
public override CATSize computeSize(CATDialog iDialog)
{
com.quavanex.catjdialog.theme.CATTheme theme = CATHTMLTheme.getTheme(iDialog);
com.quavanex.catjdialog.theme.CATIFont themeFont = theme.getFont("Tree.Font");
CATSize stringSize = themeFont.getStringDimension("A");
CATTree tree = (CATTree) iDialog;

// Size is in character units scaled by the size of "A" in the tree font; 20 wide by 10 rows with
// an 8 by 14 glyph gives 160 by 140.
return new CATSize(tree.getMinWidth() * stringSize.w,
tree.getMinRows() * stringSize.h);
}

private void writeTreeInitScript(CATHTMLDocumentWriter iDocumentWriter, CATSession iSession, 
CATHTMLRenderer iRenderer)
{

// Test if the script had already been sent.
if (iDocumentWriter.isScriptWritten("TreeInit"))
	return;

StringBuilder sb = new StringBuilder();

sb.Append("<script language=Javascript>\n");

string treeServletURI = CATServletManager.getURI(iSession, "tree");
sb.Append("var treeServletURI='"+treeServletURI+"';\n");

// Write javascript closing tag
sb.Append("</script>\n");

iDocumentWriter.writeScript("TreeInit", sb.ToString());
/*##END_NLS##*/
}

public virtual object getMenuContext(CATDialog iDialog, string iEncodedItemID)
{
CATTree tree = (CATTree) iDialog;
if (tree.isKeyPathMode())
{
return CATHTMLUtilities.decodeIDPath(iEncodedItemID);
}
else if (tree.getKeyPathModel() is CATTreeModelWrapper)
{
string key = CATHTMLUtilities.decodeID(iEncodedItemID);
return ((CATTreeModelWrapper) tree.getKeyPathModel()).key2Node(key);
}
else
{
// Unsupported in legacy key model. Model implement can manage
// the context with this one.
return CATHTMLUtilities.decodeID(iEncodedItemID);
}
}
#endregion
}
}
