/*
 * Displays a user dialog through its first child alone: render draws that child at the dialog's
 * full position, and computeSize asks the child's html renderer for its size.
 */
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjdialog.catjdghtml.impl;

namespace com.quavanex.catjdialog.catjdghtml
{
public class CATUserDialog_html : CATHTMLWidgetRenderer
{
#region Constructors
public CATUserDialog_html()
{
}
#endregion
#region Methods
[JavaThrownExceptions("1;java/io/IOException;")]
public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, 
CATDialog iDialog, CATRect iPosition)
{
/*##BEGIN_NLS##*/
java.util.Enumeration children = iDialog.getChildren();
// Later children are never rendered; with no children nothing is written.
if (children.hasMoreElements())
{
CATDialog child = (CATDialog) children.nextElement();
iRenderer.render(iDocumentWriter, child, iPosition);
}
/*##END_NLS##*/
}

/// <summary>
/// Messages addressed to the dialog itself are ignored.
/// </summary>
public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, 
string iMessage, string iMessageEx)
{
}

public override CATSize computeSize(CATDialog iDialog)
{
/*##BEGIN_NLS##*/
java.util.Enumeration children = iDialog.getChildren();
if (children.hasMoreElements())
{
CATDialog child = (CATDialog) children.nextElement();
return ((CATHTMLWidgetRenderer)child.getExtension("html")).computeSize(child);
}
// An empty dialog takes no space.
return new CATSize(0,0);
/*##END_NLS##*/
}
#endregion
}
}
