/*
 * Renders a container dialog by delegating to its first child only. render passes the same
 * position to that child, and computeSize returns the child's size from its "html" extension. A
 * dialog with no children renders nothing and sizes to 0x0; further children and posted messages
 * are ignored.
 */
using System;
using System.Runtime.Remoting;
using System.IO;
using com.ms.win32;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.dll;
using com.ms.com;
namespace com.quavanex.catjdialog.catjdghtml {
	public class CATDialog_html : CATHTMLWidgetRenderer {

		[JavaThrownExceptions("1;java/io/IOException;")]
		override public void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			java.util.Enumeration children = iDialog.getChildren();
			if (children.hasMoreElements()) {
				CATDialog child = (CATDialog)children.nextElement();
				iRenderer.render(iDocumentWriter, child, iPosition);
			}
		}

		override public void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
		}

		override public CATSize computeSize(CATDialog iDialog)
		{
			java.util.Enumeration children = iDialog.getChildren();
			if (children.hasMoreElements()) {
				CATDialog child = (CATDialog)children.nextElement();
				return ((CATHTMLWidgetRenderer)child.getExtension("html")).computeSize(child);
			}

			return new CATSize(0, 0);
		}
	}
}
