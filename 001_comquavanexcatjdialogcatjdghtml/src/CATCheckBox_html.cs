using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjdialog.catjdghtml
{
    using CATDialog = com.quavanex.catjdialog.CATDialog;
    using CATCheckBox = com.quavanex.catjdialog.CATCheckBox;
    using CATCallbackSource = com.quavanex.catjdialog.CATCallbackSource;
    using CATRect = com.quavanex.catjdialog.CATRect;
    using CATNotificationList = com.quavanex.catjdialog.CATNotificationList;
    using System.IO;
    /// <summary>
    /// Renders a check box as a native checkbox paired with a hidden field that carries its state.
    /// </summary>
    public class CATCheckBox_html : CATHTMLWidgetRenderer
	{
        #region Methods

        #region Public

        #region Rendering
        /// <summary>
        /// Renders the widget.
        /// </summary>
        /// <param name="iRenderer">The renderer rendering the widget.</param>
        /// <param name="iDocumentWriter">The Document Writer to use to write Html document.</param>
        /// <param name="iDialog">The Dialog object to be rendered.</param>
        /// <param name="iPosition">The widget position.</param>
        /// <exception>IOException Thrown when a writing error occurs.</exception>
        public override void  render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATCheckBox checkBox = (CATCheckBox) iDialog;

            // Set for browser type 2 below version 6, but not read again in this method.
            bool disableLabels = iRenderer.getBrowser().getType() == 2 && iRenderer.getBrowser().getVersion() < 6;

			System.String htmlElementName = iRenderer.getName(iDialog);

			iDocumentWriter.write("<input type=checkbox");
			iDocumentWriter.write(" name='" + "CHECK@" + htmlElementName + "'");
			if (checkBox.getState())
				iDocumentWriter.write(" checked");
			if (checkBox.getEnable())
			{
				// The hidden field holds "on" or "off" and is what the server reads.
				iDocumentWriter.addHiddenInput(htmlElementName, checkBox.getState() ? "on" : "off");
				// The onClick attribute stays open so sendData can be appended before the closing
				// quote.
				iDocumentWriter.write(" onClick=\"updateCheck(this, '" + htmlElementName + "', '" + iDocumentWriter.getFormName() + "');");
				// If there is a listener on the change event, we send the state
				// back to the application (similar to JdgAwt behaviour)
				if (checkBox.hasCallback(checkBox.getStateChangedNotification()))
					iDocumentWriter.write("sendData('" + iDocumentWriter.getFormName() + "');");
				iDocumentWriter.write("\"");
			}
			else
			{
				// A disabled check box gets no hidden field, so its state is never sent back.
				iDocumentWriter.write(" disabled");
			}
			iDocumentWriter.write(">");
			// The title follows the input as encoded text, not as a label element.
			iDocumentWriter.write(CATHTMLDocumentWriter.encodeAsHTML(checkBox.getTitle(), true));
		}
        #endregion

        #region Message Handling
        /// <summary>
        /// Notifies a message to the Dialog object the renderer is linked to.
        /// <br>
        /// If a problem occurs while the message is being treated, null is returned and a
        /// serie of messages has been added to iNotifications1 list by the framework
        /// according to the general error message rule.
        /// </br>
        /// </summary>
        /// <param name="iNotifications">The notification list.</param>
        /// <param name="iDialog">The Dialog object the message is related to.</param>
        /// <param name="iMessage">The user action.</param>
        /// <param name="iMessageEx">Complementary information to iMessage</param>
        public override void  translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
			((CATCheckBox)iDialog)._internalSetState(iNotifications, iMessage.Equals("on"));
		}
        #endregion

        #region Dimension

        /// <summary>
        /// Computes the size of an object.
        /// </summary>
        /// <param name="iDialog">The Dialog object.</param>
        /// <remarks>There is no specification imposed on the way this method computes the size:
        /// - if the window size is constant it can simply returns it
        /// - if the window size is loose, it must returns a valid size made up of the computed 
        /// sizes of its children</remarks>
        public override CATSize computeSize(CATDialog iDialog)
		{
			CATCheckBox cb = (CATCheckBox) iDialog;
			com.quavanex.catjdialog.theme.CATTheme theme = com.quavanex.catjdialog.catjdghtml.CATHTMLTheme.getTheme(iDialog);
			com.quavanex.catjdialog.theme.CATIFont font = theme.getFont("Font");
			CATSize size = font.getStringDimension(cb.getTitle());
            // Adds 35 pixels of width for the box and spacing, and gives a height of at least 13:
            // a 20×10 title gives 55×16, a 20×5 title gives 55×13.
            return new CATSize(size.w + 35, System.Math.Max(size.h + 6, 13));
		}
        #endregion

        #endregion
        #endregion
    }
}//package
