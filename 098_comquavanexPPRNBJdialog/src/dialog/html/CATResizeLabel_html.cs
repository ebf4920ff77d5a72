/*
 * Renders a CATResizeLabel as HTML. Any heading tag is opened first, then the link anchor, the
 * image and the encoded title, and they are closed in the reverse order. A click on the link
 * passes the widget name and "LINK" to submitHidden. translateMessage turns that message into the
 * label's navigate notification. computeSize estimates the box from the theme font, the image size
 * and the heading margins.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.PPRNBJdialog.dialog;

namespace com.quavanex.PPRNBJdialog.dialog.html
{
    public class CATResizeLabel_html : CATHTMLWidgetRenderer
    {
        /// <summary>
        /// Pixels of horizontal space on each side of the image. computeSize counts it twice.
        /// </summary>
        private const int HSPACE = 4;

        public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
        {
            CATResizeLabel label = (CATResizeLabel)iDialog;
            // Only the refresh-title notification is hooked here, so title changes call
            // onInternalChange on the renderer.
            label.addCallback(CATPrivate._refreshTitle, iRenderer, "onInternalChange", null);
            string name = iRenderer.getName(label);

            // Provides the resizeImage function that the img onload handler calls.
            iDocumentWriter.includeScript("ResizeImage.js");

            // The heading tag is written only for levels above zero, for example <h2> for level 2.
            if (label.getLevel() > 0)
            {
                iDocumentWriter.write("<h");
                iDocumentWriter.write("" + label.getLevel());
                iDocumentWriter.write(">");
            }
            if (label.hasLink())
            {
                // A hidden field named after the widget goes with the anchor. The click handler
                // passes this name, "LINK" and the form name to submitHidden.
                iDocumentWriter.addHiddenInput(name, "");

                iDocumentWriter.write("<a class=ResizeLabel" + " href=\"#\" "
                                      + " name='" + name + "'");

                iDocumentWriter.write(" onClick=\"submitHidden('" + name + "','LINK','" + iDocumentWriter.getFormName() + "');\"");

                if (label.getTooltip() != null)
                {
                    iDocumentWriter.write(" title='");
                    iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(label.getTooltip(), false));
                    iDocumentWriter.write("'");
                }
                iDocumentWriter.writeln(">");
            }
            if (label.hasImage())
            {
                iDocumentWriter.write("<img border=0");
                iDocumentWriter.write(" hspace=" + HSPACE);

                iDocumentWriter.write(" name='IMGResize@" + name + "'");
                iDocumentWriter.write(" src='" + iRenderer.getIconURI(label.getImage()) + "'");
                // The image starts hidden, and on load resizeImage gets the label's bounds, 130
                // and 110 by default.
                iDocumentWriter.write(" onload=\"resizeImage('IMGResize@" + name + "', " + label.getMaxWidth() + ", " + label.getMaxHeight() + ")\"" + " style=\"visibility=hidden;\"");

                if (label.getTooltip() != null)
                {
                    iDocumentWriter.write(" title='");
                    iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(label.getTooltip(), false));
                    iDocumentWriter.write("'");
                }
                iDocumentWriter.write(">");
            }
            if (label.hasTitle())
                iDocumentWriter.write(CATHTMLDocumentWriter.encodeAsHTML(label.getTitle(), true));

            if (label.hasLink())
                iDocumentWriter.write("</a>");

            // Closes the heading opened above, with the same level.
            if (label.getLevel() > 0)
            {
                iDocumentWriter.write("</h");
                iDocumentWriter.write("" + label.getLevel());
                iDocumentWriter.write(">");
            }
        }

        public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
        {
            // String == in C# compares values. Any message other than "LINK" is ignored.
            if (iMessage == "LINK")
                ((CATResizeLabel)iDialog)._internalNavigate(iNotifications);
        }

        public override CATSize computeSize(CATDialog iDialog)
        {
            CATResizeLabel label = (CATResizeLabel)iDialog;
            CATSize size = new CATSize(0, 0);
            CATTheme theme = CATHTMLTheme.getTheme(iDialog);
            int level = label.getLevel();
            CATSize imageSize;
            if (label.hasImage())
            {
                imageSize = CATHTMLTheme.getImageSize(label.getImage());
                // Padding on both sides: a 32-pixel-wide image counts as 40.
                imageSize.w = imageSize.w + 2 * HSPACE;
            }
            else
                imageSize = new CATSize(0, 0);

            if (label.hasTitle())
            {
                // Level 0 or below uses "Font". Level 2 uses "Heading2.Font".
                CATIFont font = theme.getFont((level <= 0 ? "Font" : "Heading" + level + ".Font"));
                size = font.getStringDimension(label.getTitle());
            }
            // Text and image sit side by side, so the widths add and the height is the larger of
            // the two. For example, text 60×14 with image 40×32 gives 100×32 before margins.
            size.w = size.w + imageSize.w;
            size.h = Math.Max(size.h, imageSize.h);
            // The margin keys use the level even when it is 0, for example "Heading0.Margin-top".
            size.h = size.h + theme.getInteger("Heading" + level + ".Margin-top");
            size.h = size.h + theme.getInteger("Heading" + level + ".Margin-bottom");
            return size;
        }
    }
}
