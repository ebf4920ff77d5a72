/*
 * Renders an upload widget as a separate multipart form that posts one file to the upload servlet,
 * with a clickable image button whose script checks extensions before submitting. Rendering shows
 * and then clears any pending upload error stored in the session, and translateMessage turns any
 * message other than NotActivated into an activation.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.catjdghtml.impl;
using com.quavanex.catjdialog.catjdghtml;
using System.Text;

namespace com.quavanex.catjdialog.catjdghtml
{
public class CATUploadForm_html : CATButton_html
{
#region Constructors
public CATUploadForm_html()
{
}
#endregion
#region Methods
[JavaThrownExceptions("1;java/io/IOException;")]
public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, 
CATDialog iDialog, CATRect iPosition)
{
/*##BEGIN_NLS##*/
string uploadServletPath = CATServletManager.getURI(iDialog.getSession(), "uploadhtml");
CATUploadForm upload = (CATUploadForm) iDialog;

// HTML forms cannot nest, so the enclosing page form is closed before the upload form opens.
iDocumentWriter.writeln("</form>");
// The URI carries form name, frame path and widget ID as path segments; slashes in the ID become
// underscores so it stays one segment, e.g. ID a/b gives /uploader/a_b.
string uploadURI = uploadServletPath + "/ID/" + iDocumentWriter.getFormName();

CATHTMLFrame frame = iRenderer.getFrame();
uploadURI += "/JdgFrame/" + frame.getPath();

uploadURI +=
"/uploader/" + upload.getID().Replace('/','_');

iDocumentWriter.writeln("<form name=UPLOAD ACTION='" + uploadURI + "' method=POST enctype=MULTIPART/FORM-DATA>");
iDocumentWriter.writeln("<input type=FILE name=file SIZE=35><BR><BR>");
// The error is shown once: it is removed from the session right after being written, with its text
// escaped by htmlText.
if(iDialog.getSession() != null && iDialog.getSession().getProperty("UploadError") != null)
{
	iDocumentWriter.writeln("<div id=\"UploadError\"><H2>" + upload.getNLS("FileNotExist.Title", "File Not Exist or Empty") + htmlText((string) iDialog.getSession().getProperty("UploadError")) + "</H2></div>" );
	iDialog.getSession().removeProperty("UploadError");
}

iDocumentWriter.writeln("<div id=\"ExtensionError\" style=\"visibility:hidden\"> <H2>" + upload.getNLS("BadExt.Title", "Bad Extension") + "</H2></div>");

bool isTracer = (iRenderer.getSessionManager().getSessionType() == 2) ? true : false;
string jsfunc = "return submitUpload(null, " + (isTracer ? "true" : "false") + ");";
// With accepted extensions {"txt","csv"} and a non-tracer session the handler becomes return
// submitUpload(['txt','csv'],false); without extensions the first argument is null.
if (upload.getAcceptedExtensions() != null)
{
StringBuilder buffer = new StringBuilder("[");
string[] acceptedExt = upload.getAcceptedExtensions();
for (int i=0; i<acceptedExt.Length; i++)
{
if (i>0)
buffer.Append(",");
buffer.Append("'");
buffer.Append(acceptedExt[i]);
buffer.Append("'");
}
buffer.Append("]");
jsfunc = "return submitUpload(" + buffer.ToString() + "," + (isTracer ? "true" : "false") + ");";
}

string title = upload.getNLS("Button1.Title","");
CATSize imSize = new CATSize(iPosition.w, iPosition.h);
// Under a loose constraint the given position size is replaced by the computed button size.
if(CATPosition.isLooseConstr(iPosition))
 imSize = computeSize(upload);

string imURI = _ig.getImageURI(upload, imSize, "Normal", upload.getTitle());
string overURI = _ig.getImageURI(upload, imSize, "Highlight", upload.getTitle());

CATButton_html.renderClickImage(iRenderer, iDocumentWriter, imURI, overURI,
null, jsfunc, true, title, false);
/*##END_NLS##*/
}

public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, 
string iMessage, string iMessageEx)
{
/*##BEGIN_NLS##*/
if (iMessage == null || iMessage.Equals("NotActivated"))
return;

// Any message other than null or NotActivated activates the upload.
CATUploadForm upload = (CATUploadForm) iDialog;
upload._internalActivate(iNotifications);
/*##END_NLS##*/
}

/// <summary>
/// Escapes the five HTML-special characters, e.g. a&lt;b becomes a&amp;lt;b; null yields an empty
/// string.
/// </summary>
private static string htmlText(string iText)
{
if (iText == null)
return "";
StringBuilder sb = new StringBuilder(iText.Length);
foreach (char c in iText)
{
switch (c)
{
case '<': sb.Append("&lt;"); break;
case '>': sb.Append("&gt;"); break;
case '&': sb.Append("&amp;"); break;
case '"': sb.Append("&quot;"); break;
case '\'': sb.Append("&#39;"); break;
default: sb.Append(c); break;
}
}
return sb.ToString();
}
#endregion
}
}
