/*
 * Turns a command container and its active command into nested HTML tables. The output is a title
 * bar holding the command selector, help and option links, and action icons. Below it sit an
 * optional row for the command's toolbar and command buttons, and a scrolling div that holds the
 * command's content. Every link and icon posts its request through one hidden "&Action" input
 * written by render. translateMessage decodes those values and the selector values and calls the
 * container's internal methods. useDIVCombo picks the selector style, and both the render path and
 * translateMessage consult it, so an override changes what is written and what is accepted
 * together. computeSize adds the same title bar height that render later removes from the content
 * area.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjdialog.catjdghtml
{
    /// <summary>
    /// Renderer for command containers; render, translateMessage and computeSize each cast the
    /// dialog to CATCommandContainer, so any other dialog type makes the cast throw.
    /// </summary>
    public class CATCommandContainer_html : com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer
    {
        /// <summary>
        /// Floor for the title bar height, shared by render and computeSize so that the size
        /// reported and the size drawn agree; a skin whose preferred height is below 20 is raised
        /// to 20.
        /// </summary>
        private static int MinTitleBarHeight;

        static CATCommandContainer_html()
        {
            MinTitleBarHeight = 20;
        }
        
        /// <summary>
        /// Builds the whole container markup in one pass. It first resolves the active command and
        /// the parts it offers (content, command buttons, toolbar), then writes the title bar row,
        /// then the optional toolbar/buttons row, then the content row. The browser type decides
        /// whether the title bar cells are nested in their own table or need colspan on later rows.
        /// </summary>
        [JavaThrownExceptions(
            "1;java/io/IOException;")]
        public override void render(com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATRect iPosition)
        {
            com.quavanex.catjdialog.CATCommandContainer container = (com.quavanex.catjdialog.CATCommandContainer)iDialog;
            // Theme folder prefix for icon lookups, e.g. theme name "X" gives
            // "Theme_X/PortletKill.gif" for the close icon.
            string themeDir = new java.lang.StringBuffer().append("Theme_").append(com.quavanex.catjdialog.theme.CATTheme.getThemeName(container)).ToString();
            com.quavanex.catjdialog.theme.CATTheme theme = com.quavanex.catjdialog.catjdghtml.CATHTMLTheme.getTheme(container);
            string containerId = iRenderer.getName(container);
            // Registered before the empty-container early return, so the callback is set up on
            // every render call whether or not a command is active.
            container.addCallback(CATPrivate._refreshSelection, iRenderer, "onInternalChange", null);
            com.quavanex.catjdialog.CATDialog subDialog = container.getActiveCommand();
            // With no active command only a blank full-size table is written. Work-area containers
            // still get their script with false as the first argument, while the title bar and
            // icons are skipped.
            if (subDialog == null)
            {
                /* CATJava - Attention request_floating_window problem : add renderWorkAreaScript() */
                if ((container is com.quavanex.catjdialog.CATWorkArea.CATPersistentCmdContainer) || (container is com.quavanex.catjdialog.CATWorkArea.CATTransientCmdContainer))
                    com.quavanex.catjdialog.catjdghtml.CATWorkArea_html.renderWorkAreaScript(false, iRenderer, iDocumentWriter, container);

                iDocumentWriter.writeln("<table width='100%' height='100%' border=0 cellspacing=0 cellpadding=0>");
                iDocumentWriter.write("<tr>");
                iDocumentWriter.write("<td align=middle valign=middle>");
                iDocumentWriter.write("&nbsp;");
                iDocumentWriter.write("</td>");
                iDocumentWriter.write("</tr>");
                iDocumentWriter.write("</table>");
                return ;
            }
            
            // Closability is looked up by the active command's name; it controls both the close
            // icon and whether command buttons may be dropped below.
            bool isClosable = container.isClosable(subDialog.getName());
            com.quavanex.catjdialog.CATDialog content;
            content = subDialog;
            // Container dialogs contribute their inner content to the scrolling div, so the div
            // shows the wrapped dialog rather than the wrapper; any other command is rendered as
            // is.
            if (subDialog is com.quavanex.catjdialog.CATIContainerDialog)
            {
                content = ((com.quavanex.catjdialog.CATIContainerDialog)subDialog).getContent();
            }
            com.quavanex.catjdialog.CATDialog cmdButtons = null;
            if (subDialog is com.quavanex.catjdialog.CATICmdButtons)
            {
                cmdButtons = ((com.quavanex.catjdialog.CATICmdButtons)subDialog).getCmdButtons();
                // Command buttons are left out when the command cannot be closed and the buttons
                // belong to a CATDialogBox whose style is 3. In that case the toolbar row may
                // disappear entirely if there is no toolbar either.
                if (
                    (cmdButtons != null)
                    && (!isClosable)
                    && (cmdButtons.getParent() is com.quavanex.catjdialog.CATDialogBox)
                    && (((com.quavanex.catjdialog.CATDialogBox)cmdButtons.getParent()).getStyle() == 3)
                    )
                {
                    cmdButtons = null;
                }
            }
            com.quavanex.catjdialog.CATMenuModel toolbar = null;
            if (subDialog is com.quavanex.catjdialog.CATIToolbarHolder)
                toolbar = ((com.quavanex.catjdialog.CATIToolbarHolder)subDialog).getToolbar();
            int browserType = iRenderer.getBrowser().getType();
            // useMenuCombo is false only for browser type 5. When it is true the title bar cells
            // are wrapped in a nested table, so the outer row holds a single cell and later rows
            // need no colspan.
            bool useMenuCombo = (browserType == 5) ? false : true;
            com.quavanex.catjdialog.theme.CATSkin titleBar = theme.getSkin("Portal.TitleBar.Background");
            com.quavanex.catjdialog.CATRect margins = titleBar.getMargins();
            // Example: a skin with a preferred height of 16 gives 20, one with 24 gives 24. The
            // same value is written as the height of every title bar cell and later subtracted
            // from the content height.
            int titleBarHeight = java.lang.Math.max(titleBar.getPreferredSize().h, MinTitleBarHeight);
            // Counts the title bar cells so that, without the nested table, the toolbar and
            // content rows can span them. There are always 2 (title and icons) plus one per
            // non-zero margin, e.g. margins.x=4 and margins.w=0 give 3.
            int colspan = 0;
            iDocumentWriter.write("<table");
            com.quavanex.catjdialog.catjdghtml.CATHTMLUtilities.writeDebugTableBorderTags(iRenderer, iDocumentWriter, iDialog);
            iDocumentWriter.write(" cellspacing=0 cellpadding=0 width='100%' height='100%'>");
            iDocumentWriter.writeln("<tr>");
            // Opens the wrapper cell and inner table that keep the title bar cells out of the
            // outer table's column grid; closed again after the right margin cell.
            if (useMenuCombo)
            {
                iDocumentWriter.writeln("<td width='100%'>");
                iDocumentWriter.addIndent();
                iDocumentWriter.write("<table");
                iDocumentWriter.write(" cellspacing=0 cellpadding=0 width='100%'>");
                iDocumentWriter.writeln("<tr>");
            }
            // A left padding cell, as wide as the skin's left margin, is written only when that
            // margin is positive.
            if (margins.x > 0)
            {
                iDocumentWriter.write("<td");
                iDocumentWriter.write(" class=PortletTitleBar");
                iDocumentWriter.write(" width=");
                iDocumentWriter.write(StringImpl.valueOf(margins.x));
                iDocumentWriter.write(" height=");
                iDocumentWriter.write(StringImpl.valueOf(titleBarHeight));
                iDocumentWriter.writeln(">&nbsp;</td>");
                colspan += 1;
            }
            // title
            iDocumentWriter.write("<td nowrap width='100%'");
            iDocumentWriter.write(" class=PortletTitleBar");
            iDocumentWriter.write(" align=left");
            iDocumentWriter.write(" height=");
            iDocumentWriter.write(StringImpl.valueOf(titleBarHeight));
            iDocumentWriter.write(">");
            // The title cell holds the command selector, either a native select or the scripted
            // dropdown, or just the title when only one command is accessible.
            this.renderPortletSelector(iRenderer, iDocumentWriter, container);
            iDocumentWriter.writeln("</td>");
            colspan += 1;
            // Every help-option, previous, next, close, close-all and toolbar action is submitted
            // through this one hidden field, named container id plus "&Action". Per the inline
            // comments, that name is what reaches the Action branch of translateMessage.
            string inputName = new java.lang.StringBuffer().append(containerId).append("&Action").ToString();
            iDocumentWriter.addHiddenInput(inputName, null);
            // icons
            iDocumentWriter.write("<td nowrap");
            iDocumentWriter.write(" class=PortletTitleBar");
            iDocumentWriter.write(" align=right");
            iDocumentWriter.write(" height=");
            iDocumentWriter.write(StringImpl.valueOf(titleBarHeight));
            iDocumentWriter.write(">");
            // Tracks whether any link or icon was written into the icons cell; if none was, a
            // non-breaking space is written so the cell is not empty.
            bool noTitleBarIcon = true;
            { // help
                com.quavanex.catjsystem.CATCommandDescriptionServer commandDescriptionServer = null;
                string catalog = CATPrivate.getMessageCatalog(subDialog);
                // The description server is looked up only when the active command has a message
                // catalog; without one, neither the help link nor the options link is written.
                if (catalog != null)
                    commandDescriptionServer = (com.quavanex.catjsystem.CATCommandDescriptionServer)com.quavanex.catjsystem.CATServerManager.getServer(iDialog.getSession().getEnv(), "CATJdgCmdDesc");
                string url;
                string text;
                string option_url;
                string option_text;
                if (commandDescriptionServer != null)
                {
                    url = commandDescriptionServer.getHelpURL(iDialog.getSession(), catalog);
                    // The help link opens the URL in the browsing context named HELP rather than
                    // replacing the page.
                    if (url != null)
                    {
                        noTitleBarIcon = false;
                        text = commandDescriptionServer.getHelpLabel(iDialog.getSession());
                        iDocumentWriter.write("<A class=Link");
                        iDocumentWriter.write(" name='HELP@");
                        iDocumentWriter.write(containerId);
                        iDocumentWriter.write("'");
                        iDocumentWriter.write(" target=HELP href='");
                        iDocumentWriter.write(url);
                        iDocumentWriter.write("'>");
                        iDocumentWriter.write(text);
                        iDocumentWriter.write("</A>");
                    }
                    // The options link does not navigate; it posts "Option/" plus the option value
                    // through the hidden Action field and returns the result of submitHidden from
                    // the click handler.
                    option_url = commandDescriptionServer.getOption(subDialog.getSession(), catalog);
                    if (option_url != null)
                    {
                        noTitleBarIcon = false;
                        option_text = commandDescriptionServer.getOptionLabel(iDialog.getSession());
                        // A separating space is written only when the help link was written before
                        // the options link.
                        if (url != null)
                            iDocumentWriter.writeln("&nbsp;");
                        iDocumentWriter.write("<A class=Link");
                        iDocumentWriter.write(" href=#");
                        iDocumentWriter.write(" name='PREFS@");
                        iDocumentWriter.write(containerId);
                        iDocumentWriter.write("'");
                        iDocumentWriter.write(" onClick=\"return submitHidden('");
                        iDocumentWriter.write(inputName);
                        iDocumentWriter.write("','Option/");
                        iDocumentWriter.write(option_url);
                        iDocumentWriter.write("','");
                        iDocumentWriter.write(iDocumentWriter.getFormName());
                        iDocumentWriter.write("');\"");
                        iDocumentWriter.write(">");
                        iDocumentWriter.write(option_text);
                        iDocumentWriter.write("</A>");
                    }
                }
            }
            
            // Tooltips for the previous, next, close and close-all icons come from the
            // CATCmdContainerTooltips entries of the active command's session catalog.
            com.quavanex.catjsystem.CATMessageCatalog messageCatalog = subDialog.getSession().getMessageCatalog();
                
                
                
            // Previous and next icons appear only when the container implements the scrollable
            // interface and reports itself as scrollable. Their events post e.g. "Previous/cmdA"
            // for an active command named cmdA.
            if ((container is com.quavanex.catjdialog.CATICmdContainerScrollable) && ((com.quavanex.catjdialog.CATICmdContainerScrollable)container).isScrollable())
            { // next / previous command icons
                noTitleBarIcon = false;
                string previousImageURI = iRenderer.getIconURI(new java.lang.StringBuffer().append(themeDir).append("/PortletPrevious.gif").ToString());
                string previousEvent = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("return submitHidden('").append(inputName).ToString()).append("','Previous/").ToString()).append(subDialog.getName()).ToString()).append("','").ToString()).append(iDocumentWriter.getFormName()).ToString()).append("');").ToString();
                string previousTooltip = messageCatalog.get("CATCmdContainerTooltips","Previous");
                com.quavanex.catjdialog.catjdghtml.CATButton_html.renderClickImage(iRenderer, iDocumentWriter, previousImageURI, null, new java.lang.StringBuffer().append("PREV@").append(containerId).ToString(), previousEvent, true, previousTooltip, true);
                string nextImageURI = iRenderer.getIconURI(new java.lang.StringBuffer().append(themeDir).append("/PortletNext.gif").ToString());
                string nextEvent = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("return submitHidden('").append(inputName).ToString()).append("','Next/").ToString()).append(subDialog.getName()).ToString()).append("','").ToString()).append(iDocumentWriter.getFormName()).ToString()).append("');").ToString();
                string nextTooltip = messageCatalog.get("CATCmdContainerTooltips","Next");
                com.quavanex.catjdialog.catjdghtml.CATButton_html.renderClickImage(iRenderer, iDocumentWriter, nextImageURI, null, new java.lang.StringBuffer().append("NEXT@").append(containerId).ToString(), nextEvent, true, nextTooltip, true);
            }
            // Work-area containers get their maximize, normalize and float controls from
            // CATWorkArea_html, called here with true, unlike the placeholder case.
            if ((container is com.quavanex.catjdialog.CATWorkArea.CATPersistentCmdContainer) || (container is com.quavanex.catjdialog.CATWorkArea.CATTransientCmdContainer))
            { // maximize / normalize / float icons
                noTitleBarIcon = false;
                com.quavanex.catjdialog.catjdghtml.CATWorkArea_html.renderWorkAreaScript(true, iRenderer, iDocumentWriter, container);
            }
            // The close icon posts "Kill/" plus the active command's name, which translateMessage
            // strips back to the name before closing it.
            if (isClosable)
            {
                noTitleBarIcon = false;
                string closeImageURI = iRenderer.getIconURI(new java.lang.StringBuffer().append(themeDir).append("/PortletKill.gif").ToString());
                string closeEvent = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("return submitHidden('").append(inputName).ToString()).append("','Kill/").ToString()).append(subDialog.getName()).ToString()).append("','").ToString()).append(iDocumentWriter.getFormName()).ToString()).append("');").ToString();
                string closeTooltip = messageCatalog.get("CATCmdContainerTooltips","Close");
                com.quavanex.catjdialog.catjdghtml.CATButton_html.renderClickImage(iRenderer, iDocumentWriter, closeImageURI, null, new java.lang.StringBuffer().append("CLOSE@").append(containerId).ToString(), closeEvent, true, closeTooltip, true);
            }
            // The close-all icon posts the bare value "KillAll" with no command name. Its element
            // name is CLOSE@ plus the container id, the same one the single close icon uses.
            if (container.isMultiClosable())
            {
                noTitleBarIcon = false;
                string closeImageURI = iRenderer.getIconURI(new java.lang.StringBuffer().append(themeDir).append("/PortletKillAll.gif").ToString());
                string closeEvent = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("return submitHidden('").append(inputName).ToString()).append("','KillAll','").ToString()).append(iDocumentWriter.getFormName()).ToString()).append("');").ToString();
                string closeTooltip = messageCatalog.get("CATCmdContainerTooltips","CloseAll");
                com.quavanex.catjdialog.catjdghtml.CATButton_html.renderClickImage(iRenderer, iDocumentWriter, closeImageURI, null, new java.lang.StringBuffer().append("CLOSE@").append(containerId).ToString(), closeEvent, true, closeTooltip, true);
            }
            if (noTitleBarIcon)
                iDocumentWriter.write("&nbsp;");
            iDocumentWriter.writeln("</td>");
            colspan += 1;
            // The right padding cell mirrors the left one and is counted in colspan in the same
            // way.
            if (margins.w > 0)
            {
                iDocumentWriter.write("<td");
                iDocumentWriter.write(" class=PortletTitleBar");
                iDocumentWriter.write(" width=");
                iDocumentWriter.write(StringImpl.valueOf(margins.w));
                iDocumentWriter.write(" height=");
                iDocumentWriter.write(StringImpl.valueOf(titleBarHeight));
                iDocumentWriter.writeln(">&nbsp;</td>");
                colspan += 1;
            }
            // Closes the nested title bar table and its wrapper cell opened when useMenuCombo is
            // set.
            if (useMenuCombo)
            {
                iDocumentWriter.writeln("</tr></table>");
                iDocumentWriter.removeIndent();
                iDocumentWriter.writeln("</td>");
            }
            
            iDocumentWriter.writeln("</tr>");
            // The second row appears only when there is a toolbar or command buttons to show.
            if ((toolbar != null) || (cmdButtons != null))
            { // cmd toolbar / cmd buttons
                iDocumentWriter.write("<tr>");
                // Without the nested title bar, the row is one cell spanning all title bar columns
                // with an inner table. With it, the outer row has one column, so an inner table is
                // needed only when both toolbar and buttons share the row; a lone one puts its
                // cell straight into the row.
                if (! useMenuCombo)
                    iDocumentWriter.writeln(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("<td colspan=").append(colspan).ToString()).append("><table cellspacing=0 cellpadding=0 width='100%'><tr>").ToString());
                else if ((toolbar != null) && (cmdButtons != null))
                    iDocumentWriter.writeln("<td><table cellspacing=0 cellpadding=0 width='100%'><tr>");
                iDocumentWriter.addIndent();
                if (toolbar != null)
                {
                    iDocumentWriter.write("<td align=left width='100%' style='padding: ");
                    // The theme's InnerSpacing value becomes the CSS padding of the toolbar cell;
                    // it is written without a unit.
                    int inner_spacing = theme.getInteger("InnerSpacing");
                    iDocumentWriter.write(StringImpl.valueOf(inner_spacing));
                    iDocumentWriter.write("'>");
                    com.quavanex.catjsystem.CATSetting setting = new com.quavanex.catjsystem.CATSetting(iDialog.getSession().getEnv(), false);
                    // The toolbar display policy is read from the session environment's settings,
                    // and the same policy is used both to size the toolbar and to render it.
                    int displayPolicy = com.quavanex.catjdialog.CATJDialogPrefs.getToolbarDisplayPolicy(setting);
                    com.quavanex.catjdialog.CATSize toolbarSize = com.quavanex.catjdialog.catjdghtml.CATToolbar_html.getToolbarSize(iDialog, toolbar, displayPolicy, false, "Toolbar");
                    com.quavanex.catjdialog.CATRect toolbarPosition = new com.quavanex.catjdialog.CATRect(0, 0, toolbarSize.w, toolbarSize.h);
                    // Each toolbar item gets a script from ToolbarScriptRenderer, which posts
                    // "Toolbar/" plus the item through the same hidden Action field.
                    com.quavanex.catjdialog.catjdghtml.CATToolbar_html.renderToolbar(iRenderer, iDocumentWriter, iDialog, toolbar, toolbarPosition, displayPolicy, false, true, new CATCommandContainer_html.ToolbarScriptRenderer(inputName, iDocumentWriter.getFormName()), "Toolbar");
                    iDocumentWriter.write("</td>");
                }
                if (cmdButtons != null)
                {
                    iDocumentWriter.write("<td align=right>");
                    // The command buttons are rendered at the size the renderer computes for them,
                    // placed at the origin of a rectangle of that size.
                    com.quavanex.catjdialog.CATSize cmdButtonsSize = iRenderer.getSize(cmdButtons);
                    com.quavanex.catjdialog.CATRect cmdButtonsRect = new com.quavanex.catjdialog.CATRect(0, 0, cmdButtonsSize.w, cmdButtonsSize.h);
                    iRenderer.render(iDocumentWriter, cmdButtons, cmdButtonsRect);
                    iDocumentWriter.writeln("</td>");
                }
                // This closing condition must match the opening branches above exactly; otherwise
                // an inner table or cell is left open or closed twice.
                if ((! useMenuCombo) || ((toolbar != null) && (cmdButtons != null)))
                    iDocumentWriter.writeln("</tr></table></td>");
                iDocumentWriter.removeIndent();
                iDocumentWriter.writeln("</tr>");
            }
            iDocumentWriter.write("<tr>");
            iDocumentWriter.write("<td valign=top width='100%' height='100%'");
            // The content cell spans the title bar columns only in the non-nested layout, matching
            // the toolbar row.
            if (! useMenuCombo)
            {
                iDocumentWriter.write(" colspan=");
                iDocumentWriter.write(StringImpl.valueOf(colspan));
            }
            iDocumentWriter.write(">");
            iDocumentWriter.addIndent();
            // The div id DIV@ plus the container id is the handle that the resize scripts for
            // browser type 5 receive.
            iDocumentWriter.write("<div id='DIV@");
            iDocumentWriter.write(containerId);
            iDocumentWriter.write("' style='overflow:auto;");
            if (com.quavanex.catjdialog.catjdghtml.CATHTMLUtilities.isHtmlDebugMode(iDialog))
                iDocumentWriter.write("background-color:tomato;border:2px dashed black;");
            // For browser type 5 the div is positioned relatively and is sized by script: this div
            // is registered for onLoad initialisation, and every div is resized on load and on
            // each window resize. Other browsers get an absolutely positioned div that fills the
            // cell.
            if (browserType == 5)
            {
                iDocumentWriter.write(" width:100%; height:100%; position:relative;");
                iDocumentWriter.addBodyEventHandler("onLoad", new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Jdg_initResizableDiv('DIV@").append(containerId).ToString()).append("')").ToString(), true);
                iDocumentWriter.addBodyEventHandler("onLoad", "Jdg_resizeDivs()");
                iDocumentWriter.addBodyEventHandler("onResize", "Jdg_resizeDivs()");
            }
            else
                iDocumentWriter.write(" width:100%; height:100%; position:absolute;");
            iDocumentWriter.write("'>");
            // This changes the caller's rectangle in place: e.g. a height of 400 with a 20-pixel
            // title bar leaves 380 for the content.
            iPosition.h = iPosition.h-titleBarHeight;
            iRenderer.render(iDocumentWriter, content, iPosition);
            iDocumentWriter.writeln("</div>");
            iDocumentWriter.removeIndent();
            iDocumentWriter.writeln("</td></tr></table>");
        }
        
        /// <summary>
        /// Decodes posted form values for this container. iMessage is the submitted value and
        /// iMessageEx the part of the field name after the container id: null for the native
        /// select, "Tag" for the scripted dropdown's hidden input, and "Action" for the hidden
        /// field written by render.
        /// </summary>
        public override void translateMessage(com.quavanex.catjdialog.CATNotificationList iNotifications, com.quavanex.catjdialog.CATDialog iDialog, string iMessage, string iMessageEx)
        {
            com.quavanex.catjdialog.CATCommandContainer container = (com.quavanex.catjdialog.CATCommandContainer)iDialog;
            if (iMessageEx != null)
            {
                // A Tag value is accepted only while the scripted dropdown is in use; otherwise it
                // is ignored.
                if (this.useDIVCombo(container) && StringImpl.equals(iMessageEx, "Tag"))
                { // case of combo menu: name="containerId&Tag,value=<internalName>"
                    container._internalSetActiveCommand(iNotifications, iMessage);
                }
                else if (StringImpl.equals(iMessageEx, "Action"))
                {
                    // The prefixes do not overlap, since "KillAll" lacks the slash of "Kill/", so
                    // the order of these tests does not change the result. Example: "Kill/cmdA"
                    // yields "cmdA" after skipping five characters.
                    if (StringImpl.startsWith(iMessage, "Kill/"))
                    { // name="containerId&Action"; value="Kill/<internalName>"
                        string internalName = StringImpl.substring(iMessage, 5);
                        container._internalCloseCommand(iNotifications, internalName);
                    }
                    else if (StringImpl.startsWith(iMessage, "KillAll"))
                    { // name="containerId&Action"; value="KillAll"
                        container._internalCloseAll(iNotifications);
                    }
                    else if (StringImpl.startsWith(iMessage, "Toolbar/"))
                    { // name="containerId&Action"; value="Toolbar/<path>/<internalName>"
                        // Toolbar events are applied to whichever command is active now; they are
                        // ignored when there is none or it holds no toolbar.
                        com.quavanex.catjdialog.CATDialog subDialog = container.getActiveCommand();
                        if ((subDialog != null) && (subDialog is com.quavanex.catjdialog.CATIToolbarHolder))
                        {
                            // Skips the eight characters of "Toolbar/", e.g. "Toolbar/Edit/Copy"
                            // gives "Edit/Copy", which is passed to the command's toolbar handler.
                            string toolbarEvent = StringImpl.substring(iMessage, 8);
                            ((com.quavanex.catjdialog.CATIToolbarHolder)subDialog)._internalActivateToolbar(iNotifications, toolbarEvent);
                        }
                    }
                    else if (StringImpl.startsWith(iMessage, "Next/"))
                    { // name="containerId&Action"; value="Next/<internalName>"
                        // The container chooses the next command itself. The cast throws for a
                        // non-scrollable container, but render writes these values only for
                        // scrollable ones.
                        string commandId = StringImpl.substring(iMessage, 5);
                        ((com.quavanex.catjdialog.CATICmdContainerScrollable)container)._internalNextCommand(iNotifications);
                    }
                    else if (StringImpl.startsWith(iMessage, "Previous/"))
                    { // name="containerId&Action"; value="Previous/<internalName>"
                        string commandId = StringImpl.substring(iMessage, 9);
                        ((com.quavanex.catjdialog.CATICmdContainerScrollable)container)._internalPreviousCommand(iNotifications);
                    }
                }
            }
            else
            {
                // A value with no suffix comes from the native select; it is honoured only when
                // the native select is the style in use.
                if (! this.useDIVCombo(container))
                { // case of native combo: name="containerId,value=<internalName>"
                    container._internalSetActiveCommand(iNotifications, iMessage);
                }
            }
        }
        
        /// <summary>
        /// Estimates the height of the content, plus the title bar height computed as in render,
        /// plus the command buttons' height when the command has them. Example: content 300 high,
        /// skin preferred height 16 (raised to 20), buttons 30 high gives 350; the width is the
        /// content's width.
        /// </summary>
        public override com.quavanex.catjdialog.CATSize computeSize(com.quavanex.catjdialog.CATDialog iDialog)
        {
            com.quavanex.catjdialog.CATCommandContainer container = (com.quavanex.catjdialog.CATCommandContainer)iDialog;
            com.quavanex.catjdialog.theme.CATTheme theme = com.quavanex.catjdialog.catjdghtml.CATHTMLTheme.getTheme(container);
            com.quavanex.catjdialog.CATDialog subDialog = container.getActiveCommand();

            com.quavanex.catjdialog.CATDialog content;
            content = subDialog;
            if (subDialog is com.quavanex.catjdialog.CATIContainerDialog)
            {
                content = ((com.quavanex.catjdialog.CATIContainerDialog)subDialog).getContent();
            }
            com.quavanex.catjdialog.CATDialog cmdButtons = (subDialog is com.quavanex.catjdialog.CATICmdButtons) ? ((com.quavanex.catjdialog.CATICmdButtons)subDialog).getCmdButtons() : null;
            com.quavanex.catjdialog.CATSize contentSize = this.getSize(content);
            com.quavanex.catjdialog.theme.CATSkin titleBar = theme.getSkin("Portal.TitleBar.Background");
            int titleBarHeight = java.lang.Math.max(titleBar.getPreferredSize().h, MinTitleBarHeight);
            contentSize.h = contentSize.h+titleBarHeight;
            if (cmdButtons != null)
                contentSize.h = contentSize.h+this.getSize(cmdButtons).h;
            return contentSize;
        }
        
        /// <summary>
        /// Chooses the selector style; returning false here means the native select is used unless
        /// a subclass overrides it. render and translateMessage both ask again on every call, so
        /// the answer should not change between writing a page and receiving its post.
        /// </summary>
        [JavaFlags(0x4)]
        public virtual bool useDIVCombo(com.quavanex.catjdialog.CATCommandContainer container)
        {
            return false;
        }
        
        /// <summary>
        /// Sends to the dropdown or native select writer according to useDIVCombo.
        /// </summary>
        [JavaFlags(0x4)]
        public virtual void renderPortletSelector(com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjdialog.CATCommandContainer container)
        {
            if (this.useDIVCombo(container))
                this.renderPortletSelector_DIVDROPDOWN(iRenderer, iDocumentWriter, container);
            else
                this.renderPortletSelector_NATIVECOMBO(iRenderer, iDocumentWriter, container);
        }
        
        /// <summary>
        /// Collects the names of all accessible commands and records where the active one falls.
        /// With more than one, it writes a select named after the container whose onChange submits
        /// the form. The chosen name then returns to translateMessage with no suffix. The caller
        /// must have an active command, as the first line dereferences it.
        /// </summary>
        [JavaFlags(0x4)]
        public virtual void renderPortletSelector_NATIVECOMBO(com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjdialog.CATCommandContainer container)
        {
            string containerId = iRenderer.getName(container);
            string activeName = container.getActiveCommand().getName();
            java.util.Enumeration commandNames = container.getAccessibleCommands();
            java.util.Vector names = new java.util.Vector();
            // Stays 0 when the active command is not among the accessible ones, so the first
            // option is then marked selected. Example: commands A, B, C with B active gives index
            // 1.
            int activeIndex = 0;
            while (commandNames.hasMoreElements())
            {
                string name = ((com.quavanex.catjdialog.CATDialog)commandNames.nextElement()).getName();
                if (StringImpl.equals(name, activeName))
                    activeIndex = names.size();
                names.addElement(name);
            }
            // With zero or one accessible command no select is written, only the active command's
            // title as plain text.
            if (names.size() <= 1)
            { // title = activeName
                iDocumentWriter.write(container.getCommandTitle(activeName));
                return ;
            }
            iDocumentWriter.write("<select name=");
            iDocumentWriter.write(containerId);
            iDocumentWriter.write(" class=PortletTitleBar");
            iDocumentWriter.write(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" onChange=\"sendData('").append(iDocumentWriter.getFormName()).ToString()).append("');\"").ToString());
            iDocumentWriter.writeln(">");
            for (int i = 0;i < names.size();i = i+1)
            {
                string name = (string)names.elementAt(i);
                iDocumentWriter.write("<option");
                // Only the option at the recorded active index gets the selected attribute; option
                // values are the raw command names and the visible text is each command's title.
                if (i == activeIndex)
                    iDocumentWriter.write(" selected");
                iDocumentWriter.write(" value='");
                iDocumentWriter.write(name);
                iDocumentWriter.write("'>");
                iDocumentWriter.writeln(container.getCommandTitle(name));
            }
            iDocumentWriter.writeln("</select>");
        }
        
        /// <summary>
        /// Writes a read-only text field showing the active command's title, a hidden "&amp;Tag"
        /// input preset to the active command's name, and, with more than one command, a dropdown
        /// icon plus an onLoad initCombo call listing every name and title. Like the native
        /// variant, it requires an active command.
        /// </summary>
        [JavaFlags(0x4)]
        public virtual void renderPortletSelector_DIVDROPDOWN(com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjdialog.CATCommandContainer container)
        {
            string containerId = iRenderer.getName(container);
            string themeDir = new java.lang.StringBuffer().append("Theme_").append(com.quavanex.catjdialog.theme.CATTheme.getThemeName(container)).ToString();
            string activeName = container.getActiveCommand().getName();
            java.util.Enumeration commandNames = container.getAccessibleCommands();
            java.util.Vector names = new java.util.Vector();
            int activeIndex = 0;
            while (commandNames.hasMoreElements())
            {
                string name = ((com.quavanex.catjdialog.CATDialog)commandNames.nextElement()).getName();
                if (StringImpl.equals(name, activeName))
                    activeIndex = names.size();
                names.addElement(name);
            }
            // The hidden Tag input starts with the active command's name, which translateMessage
            // passes to _internalSetActiveCommand when the Tag branch applies.
            iDocumentWriter.addHiddenInput(new java.lang.StringBuffer().append(containerId).append("&Tag").ToString(), activeName);
            iDocumentWriter.write("<table BORDER=0 CELLPADDING=0 CELLSPACING=0><tr><td>");
            iDocumentWriter.write("<input");
            iDocumentWriter.write(" type=text");
            iDocumentWriter.write(" name=");
            iDocumentWriter.write(containerId);
            iDocumentWriter.write(" class=PortletTitleBar");
            iDocumentWriter.write(" READONLY");
            iDocumentWriter.write(" UNSELECTABLE=on");
            // The mouse handler and hand cursor are attached only when there is more than one
            // command to choose from.
            if (names.size() > 1)
            {
                iDocumentWriter.write(" onMouseDown='touchCombo(event);'");
                iDocumentWriter.write(" style='cursor: hand;'");
            }
            iDocumentWriter.write(" value='");
            // The title is escaped with encodeToJsString before it is placed inside the
            // single-quoted value attribute.
            iDocumentWriter.write(com.quavanex.catjsystem.CATUtilities.encodeToJsString(container.getCommandTitle(activeName)));
            iDocumentWriter.write("'");
            iDocumentWriter.write(">");
            // With a single command the table is closed right away, and neither the dropdown icon
            // nor the combo scripts are written.
            if (names.size() <= 1)
            {
                iDocumentWriter.write("</td></tr></table>");
                return ;
            }
            iDocumentWriter.write("</td><td>");
            string imageURI = null;
            string overImageURI = null;
            string writeEvent = null;
            // The dropdown icon comes from the theme folder, and mouse-down on it calls touchCombo
            // with the form name and container id.
            imageURI = iRenderer.getIconURI(new java.lang.StringBuffer().append(themeDir).append("/SortedAsc.gif").ToString());
            writeEvent = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("touchCombo(event, '").append(iDocumentWriter.getFormName()).ToString()).append("', '").ToString()).append(containerId).ToString()).append("');").ToString();
            iDocumentWriter.write("<img");
            iDocumentWriter.write(" border=0 hspace=0 vspace=0");
            iDocumentWriter.write(" UNSELECTABLE=on");
            iDocumentWriter.write(" src='");
            iDocumentWriter.write(imageURI);
            iDocumentWriter.write("'");
            if (writeEvent != null)
            {
                iDocumentWriter.write(" style='cursor:hand;'");
                iDocumentWriter.write(" onMouseDown=\"");
                iDocumentWriter.write(writeEvent);
                iDocumentWriter.write("\" ");
            }
            if (overImageURI != null)
            {
                iDocumentWriter.write(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" onMouseOver=\"this.src='").append(overImageURI).ToString()).append("';\"").ToString());
                iDocumentWriter.write(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(" onMouseOut=\"this.src='").append(imageURI).ToString()).append("';\"").ToString());
            }
            iDocumentWriter.write(">");
            iDocumentWriter.write("</td></tr></table>");
            // The two script files are included before the onLoad call that invokes initCombo is
            // registered.
            iDocumentWriter.includeScript("PopupWindow.js");
            iDocumentWriter.includeScript("ComboBox.js");
            java.lang.StringBuffer sb = null;
            // The initCombo call passes the form name, the container id, two fixed flags, a flat
            // array of name/title pairs, the active index, and a final fixed flag. Example:
            // commands a and b with b active gives ['a', 'Title A', 'b', 'Title B'] and index 1.
            sb = new java.lang.StringBuffer("initCombo(");
            sb.append("'");
            sb.append(iDocumentWriter.getFormName());
            sb.append("', ");
            sb.append("'");
            sb.append(containerId);
            sb.append("', ");
            sb.append("false");
            sb.append(", ");
            sb.append(true);
            sb.append(", ");
            sb.append("[");
            // Names and titles are written as alternating pairs, each escaped with
            // encodeToJsString, with ", " added between pairs after the first.
            for (int i = 0;i < names.size();i = i+1)
            {
                string name = (string)names.elementAt(i);
                if (i > 0)
                    sb.append(", ");
                sb.append("'");
                sb.append(com.quavanex.catjsystem.CATUtilities.encodeToJsString(name));
                sb.append("'");
                sb.append(", ");
                sb.append("'");
                sb.append(com.quavanex.catjsystem.CATUtilities.encodeToJsString(container.getCommandTitle(name)));
                sb.append("'");
            }
            sb.append("], ");
            sb.append(activeIndex);
            sb.append(", ");
            sb.append("true");
            sb.append(");");
            iDocumentWriter.addBodyEventHandler("onLoad", sb.ToString());
        }

        public CATCommandContainer_html()
        : base()
        {
        }
        
        /// <summary>
        /// Carries the hidden Action field name and the form name from render into the toolbar
        /// renderer, so every toolbar item can build its own submit script.
        /// </summary>
        [JavaFlags(0x2a)]
        [JavaInterfaces(
            "1;com/quavanex/catjdialog/catjdghtml/CATHTMLUtilities+ScriptRenderer;")]
        private class ToolbarScriptRenderer : com.quavanex.catjdialog.catjdghtml.CATHTMLUtilities.ScriptRenderer
        {
            private string _inputName;
            private string _formName;

            public ToolbarScriptRenderer(string iInputName, string iFormName)
            : base()
            {
                this._inputName = iInputName;
                this._formName = iFormName;
            }

            /// <summary>
            /// Example: with field "c1&amp;Action", form "f" and item "Edit/Copy" this returns
            /// "return submitHidden('c1&amp;Action','Toolbar/Edit/Copy','f');". translateMessage
            /// strips "Toolbar/" from that value and hands "Edit/Copy" to the active command's
            /// toolbar.
            /// </summary>
            public virtual string getScript(string iMenuItem)
            {
                return new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("return submitHidden('").append(this._inputName).ToString()).append("','Toolbar/").ToString()).append(iMenuItem).ToString()).append("','").ToString()).append(this._formName).ToString()).append("');").ToString();
            }
            
            [JavaThrownExceptions(
                "1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(0x408004)]
            public virtual object MemberwiseClone()
            {
                // Invokes ObjectImpl.clone on this instance before returning the copy made by
                // base.MemberwiseClone.
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                // The string form is produced by ObjectImpl.jloToString rather than by the base
                // ToString.
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
