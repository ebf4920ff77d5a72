using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjdialog.catjdghtml
{
    using CATBrowser = com.quavanex.catjdialog.CATBrowser;

    using CATDialog = com.quavanex.catjdialog.gui.CATDialog;
    using CATCallbackSource = com.quavanex.catjsystem.system.CATCallbackSource;
    using CATHTMLRenderer = com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer;
    using CATHTMLDocumentWriter = com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter;
    using CATRect = com.quavanex.catjdialog.geom.CATRect;
    using CATDocumentManager = com.quavanex.catjdialog.gui.CATDocumentManager;
    using CATJdgFrameImpl = com.quavanex.catjdialog.catjdghtml.impl.CATJdgFrameImpl;
    using CATIJdgFrame = com.quavanex.catjdialog.catjdghtml.impl.CATIJdgFrame;
    using CATIFrameStyleManager = com.quavanex.catjdialog.catjdghtml.impl.CATIFrameStyleManager;
    using CATHTMLUtilities = com.quavanex.catjdialog.catjdghtml.CATHTMLUtilities;
    using CATServletManager = com.quavanex.catjsystem.CATServletManager;
    using CATNotification = com.quavanex.catjdialog.gui.CATNotification;
    using CATNotificationList = com.quavanex.catjdialog.gui.CATNotificationList;

    using System.IO;
    /// <summary>
    /// Renders a browser widget as nested framesets: toolbar, system toolbar, tree, optional
    /// property frame and a shared content frame.
    /// </summary>
    public class CATBrowser_html : CATHTMLWidgetRenderer
	{
        #region Methods

        #region Public

        
        /// <summary>
        /// Invoked when the URL of the browser sticky widget has changed.<p>
        /// Sets the target URL to the content frame object.
        /// </summary>
        /// <param name="iDialog">the browser
        /// widget</param><param name="iNotification">notification "contentChanged"  </param><param name="iData">the content frame</param>
        public virtual void  onURLChanged(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
            // Logs every URL change to the console.
            Console.WriteLine("CATBrowser_html.onURLChanged()");


			CATBrowser browser = (CATBrowser) iDialog;
			// iData is the content frame that was registered with the callback in render.
			CATIJdgFrame frame = (com.quavanex.catjdialog.catjdghtml.impl.CATIJdgFrame) iData;
            updateBrowserFrame(browser, frame);
		}

        #endregion

        #region Private

        
        /// <summary>
        /// Updates the Browser content frame with the URL ou the root of the sticky widget.
        /// </summary>
        /// <param name="browser">the browser</param><param name="contentFrame">the content frame</param>
		private void  updateBrowserFrame(CATBrowser browser, CATIJdgFrame contentFrame)
		{
			// A non-null URL takes precedence; the command root is used only when there is no URL,
			// and with neither the frame is left as it was.
			System.String url = browser.getURL();
			if (url != null)
			{
				System.Console.Out.WriteLine(" --> set URL: " + url);
				contentFrame.setURL(url);
			}
			else
			{
				CATDialog root = ((CATDocumentManager) browser).getCommand();
				if (root != null)
				{
					System.Console.Out.WriteLine(" --> set Root: " + root);
					contentFrame.setRoot(root);
				}
			}
		}

        #endregion

        #region Public Rendering

        #region Rendering
        /// <summary>
        /// Renders the root container.
        /// </summary>
        /// <param name="iRenderer">The renderer rendering the widget.</param>
        /// <param name="iRootDef">The descriptor of the root container.</param>
        /// <param name="iRootDialog">The Dialog object to be rendered.</param>
        /// <param name="iPosition">The widget position.</param>
        /// <exception>IOException Thrown when a writing error occurs.</exception>
        public override void  renderDocumentRoot(CATHTMLRenderer iRenderer, CATHTMLRootDef iRootDef, CATDialog iRootDialog, CATRect iPosition)
		{
			// Marks the root container with type 1 and writes nothing else.
			iRootDef.setType(1);
		}

        /// <summary>
        /// Renders the Browser class. Change on the url or change on the root make each 
        /// object to set the target URL, command or property to the content 
        /// frame.
        /// This frame is listening the refreahUrl callback on the browser sticky
        /// widget.
        /// 
        /// Creates a frame that contains the Browser Content managed
        /// by a FrameSet.
        /// </summary>
        /// <param name="iRenderer">The renderer rendering the widget.</param>
        /// <param name="iDocumentWriter">The Document Writer to use to write Html document.</param>
        /// <param name="iDialog">The Dialog object to be rendered.</param>
        /// <param name="iPosition">The widget position.</param>
        /// <exception>IOException Thrown when a writing error occurs.</exception>
        public override void  render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATBrowser browser = (CATBrowser) iDialog;

			// fix Css problem generated by widgets
			com.quavanex.catjdialog.theme.CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			
			CATIJdgFrame contentFrame;
			// The content frame is looked up by name so repeated renders reuse it and do not
			// register the callback again.
			contentFrame = (com.quavanex.catjdialog.catjdghtml.impl.CATIJdgFrame) iRenderer.getFrame().getChild("Content");
			if (contentFrame == null)
			{
				// -->
				contentFrame = CATJdgFrameImpl.newFrame(iRenderer.getFrame(), "Content");

				// add the callback for refreahUrl
				((CATCallbackSource) browser).addCallback(CATPrivate._refreshUrl, this, "onURLChanged", contentFrame);
			}
			// Runs on every render so the content frame reflects the current URL or root even
			// without a callback.
			updateBrowserFrame(browser, contentFrame);

            // Browser type 2 below version 6 gets the simpler applet-based layout in the else
            // branch; every other browser gets the full frameset.
            if (!(iRenderer.getBrowser().getType() == 2 && iRenderer.getBrowser().getVersion() < 6))
            {
                // Layout 0 puts the toolbar in a 55-pixel column at the left; any other value
                // stacks it in a 55-pixel row above the tree column.
                if (browser.getToolbarLayout() == 0)
                {
                    iDocumentWriter.writeln("<FRAMESET NAME='ToolbarFS' cols='55,*' " +
                                                                                    "border=false frameborder=0 framespacing=0>");
                    CATJdgFrameImpl frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
                                                                                  browser.getChild("Toolbar"),
                                                                                  "scrolling=no frameborder=0",
                                                                                  "Toolbar");
                    frame.setStyleManager(new CATPortal_html.CollapseStyleManager("Browser"));

                    iDocumentWriter.writeln("<FRAMESET NAME='BrowserFS' cols='30%,*' framespacing=6>");
                    // The system toolbar row is 100 pixels when visible and 45 when hidden; the
                    // tree takes the rest.
                    iDocumentWriter.writeln("<FRAMESET rows='" +
                                            ((browser.getSystemToolbarVisible()) ? 100 : 45) +
                            ",*' framespacing=0>");
                    frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
                                                                  browser.getChild("SystemToolbar"),
                                                                  "scrolling=no frameborder=0",
                                                                  "SysTB");
                    frame.setStyleManager(new CATPortal_html.BodyClassStyleManager("Browser"));
                    // Without a property widget the tree fills the column; with one, the column is
                    // split so the property frame takes 15% under the tree.
                    if (browser.getProperty() == null)
                    {
                        frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
                                                                      browser.getTree(),
                                                                      "frameborder=0",
                                                                      "Tree");
                        frame.setStyleManager(new CATPortal_html.BodyClassStyleManager("Browser"));
                    }
                    else
                    {
                        iDocumentWriter.writeln("\t<FRAMESET rows='*,15%' framespacing=6>");
                        frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
                                                                      browser.getTree(),
                                                                      "scrolling=yes frameborder=0",
                                                                      "Tree");
                        frame.setStyleManager(new CATPortal_html.BodyClassStyleManager("Browser"));
                        frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
                                                                      browser.getProperty(),
                                                                      "scrolling=no frameborder=0",
                                                                      "Ppty");
                        frame.setStyleManager(new CATPortal_html.BodyClassStyleManager("Browser"));
                        iDocumentWriter.writeln("\t</FRAMESET>");
                    }
                    // Closing tags must match the openings in each branch: here the tree column
                    // closes before the content frame, then BrowserFS and ToolbarFS.
                    iDocumentWriter.writeln("</FRAMESET>");
                    CATJdgFrameImpl.renderFrame((CATHTMLFrame) contentFrame, iRenderer, iDocumentWriter, "frameborder=0");
                    iDocumentWriter.writeln("</FRAMESET>");
                    iDocumentWriter.writeln("</FRAMESET>");
                }
                else
                {
                    iDocumentWriter.writeln("<FRAMESET NAME='BrowserFS' cols='30%,*' " +
                                                                                    "framespacing=6>");
                    iDocumentWriter.writeln("<FRAMESET NAME='ToolbarFS' rows='55,*' " +
                                                                                    "border=false frameborder=0 framespacing=0>");
                    CATJdgFrameImpl frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
                                                                                  browser.getChild("Toolbar"),
                                                                                  "scrolling=no frameborder=0",
                                                                                  "Toolbar");
                    frame.setStyleManager(new CATPortal_html.CollapseStyleManager("Browser"));
                    iDocumentWriter.writeln("<FRAMESET rows='" + ((browser.getSystemToolbarVisible()) ? 100 : 45) + ",*' framespacing=0>");
                    frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
                                                                  browser.getChild("SystemToolbar"),
                                                                  "scrolling=no frameborder=0",
                                                                  "SysTB");
                    frame.setStyleManager(new CATPortal_html.BodyClassStyleManager("Browser"));
                    if (browser.getProperty() == null)
                    {
                        frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
                                                                      browser.getTree(),
                                                                      null,
                                                                      "Tree");
                        frame.setStyleManager(new CATPortal_html.BodyClassStyleManager("Browser"));
                    }
                    else
                    {
                        iDocumentWriter.writeln("\t<FRAMESET rows='*,15%' framespacing=6>");
                        frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
                                                                      browser.getTree(),
                                                                      "scrolling=yes frameborder=0",
                                                                      "Tree");
                        frame.setStyleManager(new CATPortal_html.BodyClassStyleManager("Browser"));
                        frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter,
                                                                      browser.getProperty(),
                                                                      "frameborder=0",
                                                                      "Ppty");
                        frame.setStyleManager(new CATPortal_html.BodyClassStyleManager("StdFrame"));
                        iDocumentWriter.writeln("\t</FRAMESET>");
                    }
                    // In this layout the inner rows frameset and ToolbarFS both close before the
                    // content frame fills BrowserFS's second column.
                    iDocumentWriter.writeln("</FRAMESET>");
                    iDocumentWriter.writeln("</FRAMESET>");
                    CATJdgFrameImpl.renderFrame((CATHTMLFrame) contentFrame, iRenderer, iDocumentWriter, "frameborder=0");
                    iDocumentWriter.writeln("</FRAMESET>");
                }
            }
			else
			{
				iDocumentWriter.writeln("<FRAMESET cols='30%,*' framespacing=6>");
				CATDocumentManager docMngr = 
					CATDocumentManager.getDocumentManager(iDialog.getParent());
								
				System.String applUrl =  CATServletManager.getURI(browser.getSession(), "applet")
									+ "/"
									+ docMngr.getCommand().getName()
										+ "/"+CATDocumentManager.getDocument(browser)
									+ "?CommandID=" + CATPrivate.getRootName(browser);
				
				iDocumentWriter.writeln("\t<FRAME scrolling=no marginwidth=0 " +
										"marginheight=0 src='" + applUrl + "'>");
				// The content frame takes the right 70% column next to the applet frame.
				CATJdgFrameImpl.renderFrame((CATHTMLFrame) contentFrame, iRenderer, iDocumentWriter, "frameborder=0");
				iDocumentWriter.writeln("</FRAMESET>");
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
			// Reports a zero size because the frameset fills the window regardless.
			return new CATSize(0, 0);
		}
        #endregion

        #endregion
        #endregion
	}
}//package
