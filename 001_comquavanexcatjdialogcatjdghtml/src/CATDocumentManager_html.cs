/*
 * Renders a document manager by delegating to its active command. renderDocumentRoot hands root
 * setup to the command's "html" renderer when there is one, and otherwise marks the root as a
 * frame. render subscribes the renderer to the active-command-changed notification, so a switch of
 * command reaches onInternalChange. It then renders the command, or the text "No active document"
 * when there is none; computeSize uses the command's size, or 0x0 without a command.
 */
using System;
using System.Runtime.Remoting;
using System.IO;
using com.ms.win32;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.dll;
using com.ms.com;
using com.quavanex.catjdialog.catjdghtml;
namespace com.quavanex.catjdialog.catjdghtml {
	public class CATDocumentManager_html : CATHTMLWidgetRenderer {

		[JavaThrownExceptions("1;java/io/IOException;")]
		override public void renderDocumentRoot(CATHTMLRenderer iRenderer, CATHTMLRootDef iRootDef, CATDialog iRootDialog, CATRect iPosition)
		{
			CATDocumentManager manager = (CATDocumentManager)iRootDialog;
			CATDialog command = manager.getCommand();
			if (command != null) {
				CATHTMLWidgetRenderer renderer = (CATHTMLWidgetRenderer)command.getExtension("html");
				if (renderer != null) {
					renderer.renderDocumentRoot(iRenderer, iRootDef, command, iPosition);
					return;
				}
			}
			// Reached when there is no active command or the command has no "html" renderer.
			iRootDef.setType(CATHTMLRootDef.FRAME);
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		override public void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATDocumentManager manager = (CATDocumentManager)iDialog;
			manager.addCallback(manager.getActiveCommandChangedNotification(), iRenderer, "onInternalChange", null);
			CATDialog command = manager.getCommand();
			if (command != null)
				iRenderer.render(iDocumentWriter, command, iPosition);
			else
				iDocumentWriter.writeln("No active document");
		}

		override public void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
		}

		override public CATSize computeSize(CATDialog iDialog)
		{
			CATDialog command = ((CATDocumentManager)iDialog).getCommand();
			if (command != null)
				return ((CATHTMLWidgetRenderer)command.getExtension("html")).computeSize(command);
			else
				return new CATSize(0, 0);
		}
	}
}
