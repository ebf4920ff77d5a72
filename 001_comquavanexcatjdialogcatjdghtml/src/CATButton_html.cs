using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjdialog.catjdghtml
{
    using CATDialog = com.quavanex.catjdialog.CATDialog;
    using CATButton = com.quavanex.catjdialog.CATButton;

    using CATRect = com.quavanex.catjdialog.CATRect;
    using CATNotificationList = com.quavanex.catjdialog.CATNotificationList;
    using System.IO;

    /// <summary>
    /// Renders a button as an image input whose click submits "Activate" through a hidden field.
    /// </summary>
    public class CATButton_html : CATHTMLWidgetRenderer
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
        public override void  render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATButton buttonDialog = (CATButton) iDialog;
			
			// The image widget real size can change according to it's content
			// thus we need to recalculate it's size.
			CATSize size = new CATSize(iPosition.w, iPosition.h);
			// A loose constraint takes the image's natural size instead of the given position
			// size.
			if (CATPosition.isLooseConstr(iPosition))
			{
				size = computeSize(buttonDialog);
			}
			
			System.String htmlElementName = iRenderer.getName(iDialog);
			System.String tooltipOrHelp = buttonDialog.getTooltip();
			// The title is used as the tooltip when no tooltip is set.
			if (tooltipOrHelp == null)
				tooltipOrHelp = buttonDialog.getTitle();
			if (buttonDialog.getEnable())
			{
				// The hidden input starts as "NotActivated", so a form submitted without a click
				// is ignored by translateMessage.
				iWriter.addHiddenInput(htmlElementName, "NotActivated");
				System.String imageURI = _ig.getImageURI(buttonDialog, size, "Normal", buttonDialog.getTitle());
				System.String highlightURI = _ig.getImageURI(buttonDialog, size, "Highlight", buttonDialog.getTitle());
				System.String onClickCode = "return submitHidden('" + htmlElementName + "','"
					+ "Activate" + "','"
					+ iWriter.getFormName() + "');";
				renderClickImage(iRenderer, iWriter, imageURI, highlightURI, "BUTTON@"+htmlElementName, 
					onClickCode, true, tooltipOrHelp, false);
			}
			else
			{
				// A disabled button gets no click code and no highlight, and renders through img
				// since it is not focusable.
				System.String imageURI = _ig.getImageURI(buttonDialog, size, "Disabled", buttonDialog.getTitle());
				renderClickImage(iRenderer, iWriter, imageURI, null, "BUTTON@"+htmlElementName,
					null, false, tooltipOrHelp, false);
			}
		}
        #endregion
        #region Message Handling
        /// <summary>
        /// Notifies a browser of a message.
        /// This method is invoked by the server when a message has been received from 
        /// that browser.
        /// </summary>
        /// <param name="iNotifications">The list to which this method must add any</param><param name="iDialog">The Dialog object the message is related to.</param><param name="iMessage">The user action.  This parameter value is obtained by calling
        /// http://www.htmlhelp.com/reference/ wwwc/client_server/request.html
        /// 
        /// </param>
        public override void  translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
			// Any message other than "NotActivated", including null, activates the button.
			if ((iMessage != null) && iMessage.Equals("NotActivated"))
				return;
			((CATButton)iDialog)._internalActivate(iNotifications);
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
			CATButton buttonDialog = (CATButton) iDialog;
			// The size is that of the "Normal" image; the highlight and disabled images are
			// assumed to match it.
			return _ig.getImageSize(buttonDialog, "Normal", buttonDialog.getTitle());
		}
        #endregion
        #endregion
        #region Protected
        #region Rendering

        /// <summary>Render a click image with a webbrowser.</summary>
/// <param name="iRenderer">the renderer</param><param name="iWriter">the document writer</param>
public static void  renderClickImage(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, System.String imageURI, System.String highlightURI, System.String name, System.String onClickCode, bool focusable, System.String tooltip, bool alignMiddle)
		{
			// Only an input element can take focus and submit the form; otherwise a plain img is
			// written.
			if (focusable)
				iWriter.write("<input type=image");
			// If not focusable, image must be displayed through <img>
			// See RFE 00465431
			else
				iWriter.write("<img");
			iWriter.write(" class=JdgDynImg border=0 hspace=0 vspace=0");
			if (name != null)
			{
				iWriter.write(" name='");
				iWriter.write(name);
				iWriter.write("'");
			}
			if (alignMiddle)
				iWriter.write(" align=absmiddle");
			iWriter.write(" src='");
			iWriter.write(imageURI);
			iWriter.write("'");
			// The hand cursor is shown only when the image is clickable.
			if (onClickCode != null)
			{
				iWriter.write(" style='cursor:hand;'");
				iWriter.write(" onClick=\"");
				iWriter.write(onClickCode);
				iWriter.write("\"");
			}
			
			// The mouse-out handler restores imageURI, so both URIs must point to images of the
			// same size.
			if (highlightURI != null)
			{
				iWriter.write(" onMouseOver=\"this.src='"+ highlightURI + "';\"");
				iWriter.write(" onMouseOut=\"this.src='" + imageURI + "';\"");
			}
			if (tooltip != null)
			{
				iWriter.write(" title='");
				// The tooltip is HTML-encoded because it sits inside a single-quoted attribute.
				iWriter.write(CATHTMLUtilities.encodeAsHTML(tooltip, false));
				iWriter.write("'");
			}
			iWriter.write(">");
		}

        #endregion

        #endregion

        #endregion

        #region Members

        public CATSimpleImageGenerator _ig;

        #endregion

        public CATButton_html()
		{
			_ig = CATSimpleImageGenerator.get("Button");
		}//class CATButton_html
    }
}//package
