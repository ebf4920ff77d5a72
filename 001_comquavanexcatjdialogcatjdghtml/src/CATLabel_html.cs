/*
 * Renders a label as HTML: an optional icon, the encoded title, and an <hN> wrapper when the
 * label's level is positive. render also registers the renderer for title-change callbacks.
 * computeSize sums the icon and title widths, takes the taller of the two, and adds the theme's
 * heading margins.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// Equivalent of the orginal java class ..\CATJdgHTML\classes\CATLabel_html.java
	/// </summary>
	public class CATLabel_html : CATHTMLWidgetRenderer
	{
		/// <summary>
		/// Horizontal padding for the icon; the HTML hspace attribute applies it on both sides.
		/// </summary>
		private const int HSPACE = 4;

		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATLabel label = (CATLabel)iDialog;
			// Registers iRenderer's onInternalChange for _refreshTitle, so later title changes
			// reach the renderer.
			label.addCallback(CATPrivate._refreshTitle, iRenderer, "onInternalChange", null);
			// Renderer-assigned widget name; it is reused in the image name as "LBLIMG@" + name.
			string s = iRenderer.getName(label);
			// Level 0 or below writes no heading tag; level 2, for example, produces <h2>…</h2>.
			if(label.getLevel() > 0)
			{
				iDocumentWriter.write("<h");
				iDocumentWriter.write((label.getLevel()).ToString());
				iDocumentWriter.write(">");
			}
			if(label.hasImage())
			{
				iDocumentWriter.write("<img border=0");
				iDocumentWriter.write(" hspace=" + HSPACE);
				iDocumentWriter.write(" name='LBLIMG@" + s + "'");
				iDocumentWriter.write(" src='" + iRenderer.getIconURI(label.getImage()) + "'");
				if(label.getTooltip() != null)
				{
					iDocumentWriter.write(" title='");
					iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(label.getTooltip(), false));
					iDocumentWriter.write("'");
				}
				iDocumentWriter.write(">");
			}
			if(label.hasTitle())
				iDocumentWriter.write(CATHTMLDocumentWriter.encodeAsHTML(label.getTitle(), true));
			if(label.getLevel() > 0)
			{
				iDocumentWriter.write("</h");
				iDocumentWriter.write((label.getLevel()).ToString());
				iDocumentWriter.write(">");
			}
		}

		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
		{
		}

		public override CATSize computeSize(CATDialog iDialog)
		{
			CATLabel label = (CATLabel)iDialog;
			CATSize size = new CATSize(0, 0);
			CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			int level = label.getLevel();
			CATSize imgSize;
			if(label.hasImage())
			{
				imgSize = CATHTMLTheme.getImageSize(label.getImage());
				// Adds 8 pixels, twice HSPACE, for the hspace padding on each side of the icon.
				// For example, a 16x16 icon counts as 24 wide.
				imgSize.w = imgSize.w + 8;
			}
			else
				imgSize = new CATSize(0, 0);

			if(label.hasTitle())
			{
				// Level 0 uses the theme's "Font"; level N uses "HeadingN.Font".
				CATIFont font =
					theme.getFont(level <= 0 ? "Font" :
						"Heading" + level + ".Font");
				size = font.getStringDimension(label.getTitle());
			}
			// For example, a 60x14 title with a 16x16 icon gives 84 wide and 16 high before the
			// margins are added.
			size.w = size.w + imgSize.w;
			size.h = Math.Max(size.h, imgSize.h);
			// The margin keys are built from the level even when it is 0, for example
			// "Heading0.Margin-top".
			size.h = size.h + theme.getInteger("Heading" + level + ".Margin-top");
			size.h = size.h + theme.getInteger("Heading" + level + ".Margin-bottom");
			return size;
		}
	}
}
