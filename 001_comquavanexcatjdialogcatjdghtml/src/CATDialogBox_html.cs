/*
 * Renders a dialog box by reusing the frame renderer and supplying the parts that differ. It
 * reports the box's packed flag, sizes the button row from the child named "ButtonArea", and
 * renders that child into a rectangle at the origin with the given size.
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
	public class CATDialogBox_html : CATDialogFrame_html {
		[JavaFlags(4)]
		override public System.Boolean isPacked(CATDialogFrame dialog)
		{
			return ((CATDialogBox)dialog).getPacked();
		}
		[JavaFlags(4)]
		override public CATSize getButtonsSize(CATDialogFrame dialog)
		{
			CATDialog buttonArea = dialog.getChild("ButtonArea");
			return this.getSize(buttonArea);
		}
		[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
		override public void renderButtons(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialogFrame dialog, CATSize iSize)
		{
			CATDialog buttonArea = dialog.getChild("ButtonArea");
			iRenderer.render(iWriter, buttonArea, new CATRect(0, 0, iSize.w, iSize.h));
		}
	}
}
