using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjdialog.catjdghtml
{
    using CATDialog = com.quavanex.catjdialog.CATDialog;
    using CATCardContainer = com.quavanex.catjdialog.CATCardContainer;
    using CATCallbackSource = com.quavanex.catjdialog.CATCallbackSource;
    using CATRect = com.quavanex.catjdialog.CATRect;
    using CATNotificationList = com.quavanex.catjdialog.CATNotificationList;
    using System.IO;
    /// <summary>
    /// Renders only the current card of a card container.
    /// </summary>
    public class CATCardContainer_html : CATHTMLWidgetRenderer
	{
        #region Methods

        #region Public
        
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
			CATCardContainer cardContainer = (CATCardContainer) iDialog;
			// With no current card the container has zero size and renders nothing.
			CATDialog child = cardContainer.getChild(cardContainer.getCurrentCard());
			if (child == null)
				return new CATSize(0, 0);
			return getSize(child);
		}
        #endregion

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
			CATCardContainer cardContainer = (CATCardContainer) iDialog;
			cardContainer.addCallback(cardContainer.getCurrentCardChangedNotification(), iRenderer, "onInternalChange", null);
			CATDialog child = cardContainer.getChild(cardContainer.getCurrentCard());
			if (child == null)
				return ;
			// The child is given the container's position unchanged.
			iRenderer.render(iWriter, child, iPosition);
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
		}
        #endregion

        #endregion
        #endregion
    }
}//package
