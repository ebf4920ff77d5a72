/*
 * Renders a widget that, when a URL is set, closes the current form, opens a new POST form aimed
 * at that URL, and submits it from the page's onLoad handler. Nothing visible is drawn and the
 * reported size is zero. A refresh-state callback registered during rendering calls needRefresh on
 * the renderer for this dialog.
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
     * HTML renderer for the CATSubmitURL dialog object.
     * @see com.quavanex.PPRNBJdialog.component.CATSubmitURL
     */
    public class CATSubmitURL_html : CATHTMLWidgetRenderer
    {
        private static CATSize _size = new CATSize(0, 0);

        /// <summary>
        /// Callback target that render registers by name; iData is the renderer that was passed at
        /// registration.
        /// </summary>
        public virtual void SendDatas(CATDialog iDialog,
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
            CATSubmitURL url = (CATSubmitURL)iDialog;

            url.addCallback(CATPrivate._refreshState, this, "SendDatas", iRenderer);

            // Without a URL nothing is written and no submit is scheduled.
            if (url.getURL() != null)
            {
                //---------- END OF FORM ----------------
                iDocumentWriter.writeln("</form>");
                iDocumentWriter.writeln("<form ACTION=\"" + url.getURL()
                                        + "\" name=\"submitDatas\" method=POST>");
                iDocumentWriter.addBodyEventHandler("onLoad", "window.document.forms['submitDatas'].submit();");
            }
        }

        override public void translateMessage(CATNotificationList iNotifications,
                                              CATDialog iDialog,
                                              String iMessage,
                                              String iMessageEx)
        {
        }

        /// <summary>
        /// Returns a size built from the shared 0 by 0 field, so the widget takes no layout space.
        /// </summary>
        override public CATSize computeSize(CATDialog iDialog)
        {
            // the position is set to 0 so need to compute it
            return new CATSize(_size);
        }
    }
}
