/*
 * Renders a clickable link as an anchor around an optional heading, icon and title. An enabled
 * link's onClick posts "GO" through the hidden input named after the widget. translateMessage then
 * turns that value into a navigation. computeSize measures the icon plus title like a label, but
 * adds no heading margins.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// Equivalent of the orginal java class ..\CATJdgHTML\classes\CATLink_html.java
	/// </summary>
	public class CATLink_html : CATHTMLWidgetRenderer
	{
		private const int HSPACE = 4;

		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATLink link = (CATLink)iDialog;
			string s = iRenderer.getName(iDialog);
			// Hidden field under the widget name, initially empty; submitHidden fills it when the
			// link is clicked.
			iDocumentWriter.addHiddenInput(s, "");
			iDocumentWriter.write("<a class=Link");
			iDocumentWriter.write(" name='");
			iDocumentWriter.write(s);
			iDocumentWriter.write("'");
			// Enabled links post the value 'GO' into the named form. Disabled links get only the
			// disabled attribute and post nothing.
			if(link.getEnable())
				iDocumentWriter.write(" onClick=\"submitHidden('" + s + "','GO','" + iDocumentWriter.getFormName() + "');\"");
			else
				iDocumentWriter.write(" disabled");
			// The tooltip is written on the anchor here and again on the icon below.
			if(link.getTooltip() != null)
			{
				iDocumentWriter.write(" title='");
				iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(link.getTooltip(), false));
				iDocumentWriter.write("'");
			}
			// The opening anchor tag ends here. Heading, image and title are written inside the
			// anchor so the whole block is clickable.
			iDocumentWriter.writeln(">");
			if(link.getLevel() > 0)
			{
				iDocumentWriter.write("<h");
				iDocumentWriter.write((link.getLevel()).ToString());
				iDocumentWriter.write(">");
			}
			if(link.hasImage())
			{
				iDocumentWriter.write("<img border=0");
				iDocumentWriter.write(" hspace=" + HSPACE);
				iDocumentWriter.write(" name='LINKIMG@" + s + "'");
				iDocumentWriter.write(" src='" + iRenderer.getIconURI(link.getImage()) + "'");
				if(link.getTooltip() != null)
				{
					iDocumentWriter.write(" title='");
					iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(link.getTooltip(), false));
					iDocumentWriter.write("'");
				}
				iDocumentWriter.write(">");
			}
			if(link.hasTitle())
				iDocumentWriter.write(CATHTMLDocumentWriter.encodeAsHTML(link.getTitle(), true));
			if(link.getLevel() > 0)
			{
				iDocumentWriter.write("</h");
				iDocumentWriter.write((link.getLevel()).ToString());
				iDocumentWriter.write(">");
			}
			iDocumentWriter.writeln("</a>");
		}

		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
		{
			// Only the exact value "GO" navigates; an empty or other value does nothing. A null
			// message would throw here.
			if(iMessage.Equals("GO"))
				((CATLink)iDialog)._internalNavigate(iNotifications);
		}

		public override CATSize computeSize(CATDialog iDialog)
		{
			CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			CATLink l = (CATLink) iDialog;
			CATSize size = new CATSize(0, 0);
			CATSize imgSize = new CATSize(0, 0);
			if(l.hasImage())
			{
				imgSize = CATHTMLTheme.getImageSize(l.getImage());
				// Adds 8 for the hspace of 4 on each side of the icon, as in the label renderer.
				imgSize.w = imgSize.w + 8;
			}
			if(l.hasTitle())
			{
				int level = l.getLevel();
				CATIFont font =
					theme.getFont(level <= 0 ? "Font" :
						"Heading" + level + ".Font");
				size = font.getStringDimension(l.getTitle());
			}
			size.w = size.w + imgSize.w;
			// Unlike the label, no HeadingN margins are added to the height.
			size.h =Math.Max(size.h, imgSize.h);
			return size;
		}
	}
}
