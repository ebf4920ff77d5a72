/*
 * Renders a message area dialog as HTML and keeps the shown message in step with the dialog
 * afterwards. The page is a nested table with an icon cell, a clipped text span and a history
 * button. render writes the markup, queues an onLoad script for any message already present, and
 * registers onNewMessage for both the message notification and the content refresh notification.
 * Each registration carries a CallbackData with the renderer and form name. Later notifications
 * then push client scripts that show or clear the message. translateMessage handles commands
 * posted back from the page, and computeSize derives the height from the font and the dialog's
 * line count.
 */
using System;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.theme;

namespace com
{
    namespace quavanex
    {
        namespace catjdialog
        {
            namespace catjdghtml
            {
                public class CATMessageArea_html : CATHTMLWidgetRenderer
                {
                    /// <summary>
                    /// Icon for the history button drawn in the third cell of the area.
                    /// </summary>
                    private static String MORE_INFO_ICON = "I_ToggleSeeMore.gif";
                    /// <summary>
                    /// Pixel padding of the outer table. It is subtracted twice from the inner
                    /// table height and added twice in computeSize, so the two heights agree.
                    /// </summary>
                    private static int AREA_BORDER = 1;
                    /// <summary>
                    /// Context handed to addCallback as callback data, so onNewMessage knows which
                    /// renderer and form a notification belongs to.
                    /// </summary>
                    private class CallbackData
                    {
                        private CATMessageArea_html enclosingInstance;

                        public CATHTMLRenderer _renderer;
                        public String _formName;

                        public CallbackData(CATMessageArea_html enclosingInstance, CATHTMLRenderer iRenderer, String iFormName)
                        {
                            this.enclosingInstance = enclosingInstance;
                            com.ms.vjsharp.lang.ObjectImpl.getClass(enclosingInstance);
                            _renderer = iRenderer;
                            _formName = iFormName;
                        }
                        /// <summary>
                        /// The renderer is compared by reference and the form name by value, with
                        /// two null names counting as equal. Two instances built from the same
                        /// renderer and form therefore compare equal.
                        /// </summary>
                        public override bool Equals(object iObject)
                        {
                            if (!(iObject is CallbackData)) return false;
                            CallbackData data = (CallbackData)iObject;
                            if (data._renderer != _renderer) return false;
                            if (_formName == null) return data._formName == null;
                            return _formName.Equals(data._formName);
                        }
                    }
                    /// <summary>
                    /// Called through the callbacks registered in render, so iData must be the
                    /// CallbackData created there. Nothing is sent while the area is not displayed.
                    /// </summary>
                    public virtual void onNewMessage(CATDialog iDialog, CATNotification iNotification,
            object iData)
                    {
                        CATMessageArea messageArea = (CATMessageArea)iDialog;
                        if (!messageArea.isDisplayed()) return;
                        CallbackData data = (CallbackData)iData;
                        // With no message left, the client is told to remove the text and reset
                        // the icon to the blank image (type -1).
                        if (messageArea.getLastMessage() == null)
                        {
                            data._renderer.getFrame().addLocalScript("^this^.JdgMsgArea_removeMessage('" + data._renderer.getName(messageArea) + "','" + getIconUrl(data._renderer, -1) + "');");
                            return;
                        }
                        // Arguments are HTML name, form name, severity icon, JS-encoded text,
                        // message rank and a details flag. The final true differs from the false
                        // used in render's onLoad script.
                        String script = "^this^.JdgMsgArea_displayMessage('" + CATHTMLSessionManager.getHTMLName(messageArea) + "','" + data._formName + "','" + getIconUrl(data._renderer, messageArea.getLastMessage().getSeverity()) + "', '" + CATUtilities.encodeToJsString(messageArea.getLastMessage().getMessage(iDialog.getSession())) + "'," + messageArea.getLastMessageRank() + "," + (messageArea.getLastMessage().hasDetails() ? "true" : "false") + ",true);";
                        data._renderer.getFrame().addLocalScript(script);
                    }

                    /// <summary>
                    /// Maps a severity to an icon URI, with -1 meaning no message. Any other value
                    /// returns null, which C# string concatenation turns into an empty string in
                    /// the scripts.
                    /// </summary>
                    private String getIconUrl(CATHTMLRenderer iRenderer, int type)
                    {
                        switch (type)
                        {
                            case -1: 
                                return iRenderer.getIconURI("blank.gif");
                            case CATMessage.OK: 
                                return iRenderer.getIconURI("I_Msg_OK.gif");
                            case CATMessage.FAILURE: 
                                return iRenderer.getIconURI("I_Msg_KO.gif");
                            case CATMessage.INFO: 
                                return iRenderer.getIconURI("I_Msg_Info.gif");
                            case CATMessage.WARNING: 
                                return iRenderer.getIconURI("I_Msg_Warning.gif");
                            case CATMessage.ERROR: 
                                return iRenderer.getIconURI("I_Msg_Error.gif");
                        }
                        return null;
                    }

                    [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
                    public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
                    {
                        CATMessageArea messageArea = (CATMessageArea)iDialog;
                        String name = iRenderer.getName(messageArea);
                        // Both notifications share the same handler and context, so a content
                        // refresh re-sends the current message exactly as a new message would.
                        messageArea.addCallback(messageArea.getMessageNotification(), this, "onNewMessage", new CallbackData(this, iRenderer, iDocumentWriter.getFormName()));
                        messageArea.addCallback(CATPrivate._refreshContent, this, "onNewMessage", new CallbackData(this, iRenderer, iDocumentWriter.getFormName()));
                        // MessageArea.js is included because the scripts below call the JdgMsgArea
                        // functions.
                        iDocumentWriter.includeScript("MessageArea.js");

                        // The existing message is not written as markup. It is displayed by a
                        // script run from the body's onLoad handler.
                        if (messageArea.getLastMessage() != null)
                        {
                            String script = "JdgMsgArea_displayMessage('" + name + "','" + iDocumentWriter.getFormName() + "','" + getIconUrl(iRenderer,
                                messageArea.getLastMessage().getSeverity()) + "', '" + CATUtilities.encodeToJsString(messageArea.getLastMessage().getMessage(iDialog.getSession())) + "'," + messageArea.getLastMessageRank() + "," + (messageArea.getLastMessage().hasDetails() ? "true" : "false") + ",false);";
                            iDocumentWriter.addBodyEventHandler("onLoad", script);
                        }
                        CATSize size = computeSize(iDialog);

                        iDocumentWriter.writeln("<TABLE border=0 cellpadding=" + AREA_BORDER + " cellspacing=0 width='100%'><TR><TD>");
                        // Inner height is the computed height minus both borders. For example, a
                        // font 15 pixels high and a height of 2 lines give size.h = 32, so this
                        // table is 30.
                        iDocumentWriter.writeln("<TABLE class=MessageArea cellpadding=0 cellspacing=0 width='100%' height='" + (size.h - 2 * AREA_BORDER) + "'>");
                        iDocumentWriter.writeln("<TR>");
                        iDocumentWriter.writeln("<TD style='padding-right: 3px;' valign=top>");
                        // The icon starts as the blank image and is identified as ICON@ plus the
                        // widget name. The text span below is identified as TEXT@ plus the name.
                        iDocumentWriter.write("<img border=0 id='ICON@");
                        iDocumentWriter.write(name);
                        iDocumentWriter.write("' src=");
                        iDocumentWriter.write(getIconUrl(iRenderer, -1));
                        iDocumentWriter.write(">");
                        iDocumentWriter.writeln("</TD>");
                        iDocumentWriter.writeln("<TD align=left valign=top width='100%'>");
                        iDocumentWriter.write("<span style='width: 100%; overflow: hidden; text-overflow: ellipsis;");
                        // Internet Explorer gets an absolutely positioned span filling the cell.
                        // Other browsers get the inner table height written without a unit.
                        if (iRenderer.getBrowser().getType() == CATHTMLBrowser.BROWSER_IE)
                        {
                            iDocumentWriter.write("position: absolute; height: 100%;");
                        }
                        else
                            iDocumentWriter.write("height: " + (size.h - 2 * AREA_BORDER) + ";");
                        iDocumentWriter.write("' id='TEXT@");
                        iDocumentWriter.write(name);
                        iDocumentWriter.write("'></span>");
                        iDocumentWriter.writeln("</TD>");
                        iDocumentWriter.writeln("<TD align=left valign=top width=10>");
                        String toolTip = iDialog.getSession().getMessageCatalog().get(
                                "MessagesHistory", "ui.HistoryTooltip");
                        // The hidden input is named after the widget. The button's action submits
                        // it with the value History, which is the command translateMessage
                        // handles.
                        iDocumentWriter.addHiddenInput(name, null);
                        String action = "return submitHidden('" + name + "','History','"
                                + iDocumentWriter.getFormName() + "');";

                        CATButton_html.renderClickImage(iRenderer, iDocumentWriter, iRenderer.getIconURI(MORE_INFO_ICON), null, null, action, false, toolTip, true);
                        iDocumentWriter.writeln("</TD>");

                        iDocumentWriter.writeln("</TR></TABLE>");
                        iDocumentWriter.writeln("</TD></TR></TABLE>");
                    }

                    public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx)
                    {
                        // Null messages are ignored. Every other message is printed to standard
                        // output before it is dispatched.
                        if (iMessage == null) return;
                        java.lang.System.@out.println("MessageArea command: [" + iMessage + "]");
                        if (iMessage.StartsWith("Details/"))
                        {
                            // Substring(8) skips the eight characters of "Details/", so
                            // "Details/3" opens the details of rank 3. A non-numeric rank makes
                            // parseInt throw.
                            int messageRank = java.lang.Integer.parseInt(iMessage.Substring(8));
                            ((CATMessageArea)iDialog)._internalShowDetails(iNotifications, messageRank);
                            return;
                        }

                        // Commands other than Details/ and History fall through and do nothing.
                        if (iMessage.Equals("History"))
                        {
                            ((CATMessageArea)iDialog)._internalShowHistory(iNotifications);
                            return;
                        }
                    }

                    /// <summary>
                    /// Width is fixed at 100. Height is the height of the letter A in the theme's
                    /// MessageArea.Font, times the dialog's height in lines, plus two borders.
                    /// </summary>
                    public override CATSize computeSize(CATDialog iDialog)
                    {
                        CATMessageArea messageArea = (CATMessageArea)iDialog;
                        CATTheme theme = CATHTMLTheme.getTheme(iDialog);
                        CATIFont font = theme.getFont("MessageArea.Font");
                        CATSize dimension = font.getStringDimension("A");
                        return new CATSize(100, dimension.h * messageArea.getHeight() + AREA_BORDER * 2);
                    }
                }
            }
        }
    }
}
