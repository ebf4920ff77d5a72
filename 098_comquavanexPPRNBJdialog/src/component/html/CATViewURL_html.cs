/*
 * Renders a widget as an inline frame that shows its URL, sized to the position's width and
 * height. On each render it registers a refresh-state callback that calls needRefresh on the
 * renderer. translateMessage ignores posted messages, and computeSize reports a fixed 400 by 400
 * size.
 */
using System;

using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBJdialog.component;

namespace com.quavanex.PPRNBJdialog.component.html
{
    /**
     * HTML renderer for the CATViewURL dialog object.
     * @see com.quavanex.PPRNBJdialog.component.CATViewURL
     */
    public class CATViewURL_html : CATHTMLWidgetRenderer
    {
        /// <summary>
        /// Callback target that render registers by name; iData is the renderer that was passed at
        /// registration.
        /// </summary>
        public virtual void openURL(CATDialog iDialog,
                                     CATNotification iNotification,
                                     Object iData)
        {
            CATHTMLRenderer iRenderer = (CATHTMLRenderer)iData;
            iRenderer.needRefresh(iDialog);
        }

        public override void render(CATHTMLRenderer iRenderer,
                                    CATHTMLDocumentWriter iDocumentWriter,
                                    CATDialog iDialog,
                                    CATRect iPosition)
        {
            CATViewURL url = (CATViewURL)iDialog;

            url.addCallback(CATPrivate._refreshState, this, "openURL", iRenderer);

            // Without a URL no frame is written. The frame's NAME is the dialog's name, and its
            // width and height come from the layout position.
            if (url.getURL() != null)
            {
                iDocumentWriter.writeln("<IFRAME NAME=\"" + url.getName()
                                        + "\" " + "SRC=\"" + url.getURL()
                                        + "\" width=\"" + iPosition.w + "\" height=\"" + iPosition.h +
                                        "\" FRAMEBORDER=0 marginwidth=\"1\" marginheight=\"1\"></IFRAME>");
            }
        }

        override public void translateMessage(CATNotificationList iNotifications,
                                              CATDialog iDialog,
                                              String iMessage,
                                              String iMessageEx)
        {
        }

        //---------------------------------
        // HTML Renderer ComputeSize
        //---------------------------------
        override public CATSize computeSize(CATDialog iDialog)
        {
            // the position is set to 0 so need to compute it
            return new CATSize(400, 400);
        }
    }
}
