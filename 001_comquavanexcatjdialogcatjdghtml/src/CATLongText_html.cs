using System;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// Equivalent of the orginal java class ..\CATJdgHTML\classes\CATLongText_html.java
	/// </summary>
	public class CATLongText_html : CATHTMLWidgetRenderer
	{
		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATLongText label = (CATLongText)iDialog;
			label.addCallback(CATPrivate._refreshTitle, iRenderer, "onInternalChange", null);
			
			if(label.hasTitle())
			{
				// The single-cell table wraps the text as one block.
				iDocumentWriter.write("<table class=JdgDef cellspacing=0 cellpadding=0><tr><td>");
				if(label.getLevel() > 0)
					iDocumentWriter.write("<h" + label.getLevel() + ">");
				// Unlike the label, this encoding is called with false as its second argument.
				iDocumentWriter.write(CATHTMLDocumentWriter.encodeAsHTML(label.getTitle(), false));
				if(label.getLevel() > 0)
					iDocumentWriter.write("</h" + label.getLevel() + ">");
				iDocumentWriter.write("</td></tr></table>");
			}
		}

		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
		{
		}

		public override CATSize computeSize(CATDialog iDialog)
		{
			CATLongText label = (CATLongText)iDialog;
			CATSize size = new CATSize(0, 0);
			CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			int level = label.getLevel();
			CATSize imgSize;
			if (label.hasImage())
				imgSize = CATHTMLTheme.getImageSize(label.getImage());
			else
				imgSize = new CATSize(0, 0);

			if(label.hasTitle())
			{
				CATIFont font =
					theme.getFont(level <= 0 ? "Font" :
						"Heading" + level + ".Font");
				size = font.getStringDimension(label.getTitle());
				if(level > 0)
					size.h = (int)(1.5 * size.h);
			}
			// The width is at least 180 before the image width is added; unlike the label, no
			// spacing is added around the image.
			size.w = Math.Max(size.w, 180) + imgSize.w;
			size.h =Math.Max(size.h, imgSize.h);
			size.h = size.h + theme.getInteger("Heading" + level + ".Margin-top");
			size.h = size.h + theme.getInteger("Heading" + level + ".Margin-bottom");
			return size;
		}
	}
}
