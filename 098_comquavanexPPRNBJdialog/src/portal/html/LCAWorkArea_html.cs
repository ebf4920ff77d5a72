/*
 * Renders a work area as a two-row frameset holding a persistent area and a transient area, and
 * writes the script block that each area's own document starts with. render splits the rows 50/50
 * when the transient area has children. Otherwise it gives the persistent area the whole height
 * and, in that case, registers a callback on the transient area aimed at its frame.
 * renderWorkAreaScript is called with a container whose parent is the work area. It writes global
 * variables for WorkArea.js: icon URLs, minimum sizes, which of the two frames this is and the
 * other frame's name. It also turns a one-time visibility session property into an onLoad call and
 * can render the maximize/restore button.
 */
using System;
using System.Text;

using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.catjdghtml.impl;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog.portal.html
{
    /**
     * HTML Renderer for a LCAWorkArea
     *
     *  two frames :
     *      - persistent area
     *      - transient area
     */
    public class LCAWorkArea_html : CATHTMLWidgetRenderer
    {
        /// <summary>
        /// Used only as values written into the init script, as WA_MIN_HEIGHT and WA_MIN_PERCENT.
        /// </summary>
        private static int WA_MIN_HEIGHT = 200;
        private static int WA_MIN_PERCENT = 20;

        /* implements com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer#renderDocumentRoot
        */
        public override void renderDocumentRoot(CATHTMLRenderer iRenderer, CATHTMLRootDef iRootDef, CATDialog iRootDialog, CATRect iPosition)
        {
            // Same root type as the portal renderer uses.
            iRootDef.setType(1);
        }


       /**
         * implements com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer#render
         * Renders the FramesSet
        */
        public override void render(CATHTMLRenderer iRenderer,
                                    CATHTMLDocumentWriter iDocumentWriter,
                                    CATDialog iDialog,
                                    CATRect iPosition)
        {
            // The cast throws InvalidCastException if the dialog is not an LCAWorkArea.
            LCAWorkArea dialog = (LCAWorkArea) iDialog;
            CATTheme theme = CATHTMLTheme.getTheme(iDialog);

            iDocumentWriter.write("<FRAMESET id='WorkAreaFS'");

            // Visibility of the transient area
            if (CATPrivate.countChildren(dialog.getTransientArea()) > 0)
            {
                // A fixed split, so the result is always rows='50%,50%'.
                int commandHFactor = 50;

                iDocumentWriter.write(" rows='");
                iDocumentWriter.write(commandHFactor.ToString());
                iDocumentWriter.write("%,");
                iDocumentWriter.write((100 - commandHFactor).ToString());
                iDocumentWriter.write("%'");

                iDocumentWriter.write(" framespacing=4 border=4");
            }
            else
            {
                // Gives the transient row zero height with no frame spacing; the border width
                // stays at 4.
                iDocumentWriter.write(" rows='100%,0'");
                iDocumentWriter.write(" framespacing=0 border=4");
            }

            iDocumentWriter.write(" bordercolor='");
            iDocumentWriter.write(theme.getColor(
                                      "Portal.WorkArea.Sep").getName());
            iDocumentWriter.write("'");

            // Closes the opening FRAMESET tag only after rows, spacing and border colour are all
            // written.
            iDocumentWriter.writeln(">");

            // The whole GUIManager history
            CATJdgFrameImpl persistent =
                CATJdgFrameImpl.renderFrameForWidget(
                    iRenderer,
                    iDocumentWriter,
                    dialog.getPersistentArea(),
                    "scrolling=no frameborder=1 "
                    + "style='border-style: solid; border-width: 0;'",
                    dialog.getPersistentArea().getName());
             // Frames are named with their areas' getName(), the same names renderWorkAreaScript
             // writes as WA_OTHER_NAME.
             persistent.setStyleManager(
                new LCAPortal_html.BodyClassStyleManager("StdFrame"));

            // Current command history
            CATJdgFrameImpl transientFrame =
                CATJdgFrameImpl.renderFrameForWidget(
                    iRenderer,
                    iDocumentWriter,
                    dialog.getTransientArea(),
                    "scrolling=no frameborder=1 "
                    + "style='border-style: solid; border-width: 0;'",
                    dialog.getTransientArea().getName());
            // When the transient area has no children, a _refreshSelection callback named
            // onInternalChange is then registered on that area with this frame as target.
            transientFrame.setStyleManager(new LCAPortal_html.BodyClassStyleManager("StdFrame"));

            // Initial visibility : the transient only appears
            // if there are commands currently running in its history
            if (CATPrivate.countChildren(dialog.getTransientArea()) == 0)
                dialog.getTransientArea().addCallback(
                    CATPrivate._refreshSelection,
                    transientFrame,
                    "onInternalChange",
                    null);

            // Both frames must be written before this line so they fill the two rows in order.
            iDocumentWriter.writeln("</FRAMESET>");
        }

        /* implements com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer#translateMessage
        */
        public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx)
        {
            // No user message displayed
        }

        /** Call from LCACommandContainer_html, begins the content of a LCAWorkArea body frameset
         * does nothing outside a FRAMESET document
         */
        public static void renderWorkAreaScript(
            Boolean iRenderIcons,
            CATHTMLRenderer iRenderer,
            CATHTMLDocumentWriter iDocumentWriter,
            LCACommandContainer container)
        {
            // The cast requires the container's direct parent to be an LCAWorkArea; otherwise it
            // throws InvalidCastException.
            LCAWorkArea dialog =
                    (LCAWorkArea) container.getParent();

            // get logical name of the work area
            String frmName = iRenderer.getName(dialog);

            // Footer within theme
            String theme_subpath = "Theme_" + CATTheme.getThemeName(container);
            // Icons come from a folder for the current theme, for example
            // Theme_<theme>/PortletMax.gif.
            String maxIconURL = iRenderer.getIconURI(theme_subpath + "/PortletMax.gif");
            String minIconURL = iRenderer.getIconURI(theme_subpath + "/PortletRestore.gif");

            iDocumentWriter.includeScript("WorkArea.js");

            // Initialisation script
            StringBuilder buf = new StringBuilder(
                "<script language='JavaScript'>\n");
            buf.Append("WA_MAXIMIZE_ICON_URL='");
            buf.Append(maxIconURL);
            buf.Append("';\n");

            buf.Append("WA_RESTORE_ICON_URL='");
            buf.Append(minIconURL);
            buf.Append("';\n");

            buf.Append("WA_MIN_PERCENT=");
            buf.Append(WA_MIN_PERCENT);
            buf.Append(";\n");

            buf.Append("WA_MIN_HEIGHT=");
            buf.Append(WA_MIN_HEIGHT);
            buf.Append(";\n");

            // The persistent area gets WA_INDEX=1 and the transient area WA_INDEX=2. Each gets its
            // sibling's name as WA_OTHER_NAME.
            if (container == dialog.getPersistentArea())
            {
                buf.Append("WA_INDEX=1;\n");
                buf.Append("WA_OTHER_NAME='");
                buf.Append(dialog.getTransientArea().getName());
                buf.Append("';\n");
            }
            else
            {
                buf.Append("WA_INDEX=2;\n");
                buf.Append("WA_OTHER_NAME='");
                buf.Append(dialog.getPersistentArea().getName());
                buf.Append("';\n");
            }

            // Persistent command will have the value 'null'
            if (container.getActiveCommand() != null)
            {
                // Written only when a command is active; a persistent container has none, as noted
                // above.
                buf.Append("WA_PREFERED_HEIGHT=");
                buf.Append(iRenderer.getSize(container).h);
                buf.Append(";\n");
            }

            buf.Append("</script>\n");
            // The whole block is handed to writeScript under the key WAInit.
            iDocumentWriter.writeScript("WAInit", buf.ToString());

            // Is transient work area currently space-less ?
            string property = (string)container.getSession().getProperty(container.getPath() + "@VISIBILITY");
            // The property is removed as soon as it is read, so the onLoad wa_setVisibility call
            // is added only on the next render. Its value is pasted in as the third script
            // argument.
            if (property != null)
            {
                container.getSession().removeProperty(container.getPath() + "@VISIBILITY");
                iDocumentWriter.addBodyEventHandler("onLoad",
                                                    "wa_setVisibility('" + iDocumentWriter.getFormName() + "', '" +
                                                    frmName + "', " + property + ");");
            }

            // Maximize / Restore button rendering
            if (iRenderIcons)
            {
                // The handler receives the form name and this frame's logical name.
                string onClick =
                        "wa_maximizeOrRestore('" + iDocumentWriter.getFormName() + "', '" + frmName + "', event);";

                CATMessageCatalog mc = container.getSession().getMessageCatalog();
                String tooltip = mc.get("CATCmdContainerTooltips", "MaximizeRestore");

                // The button starts with the restore icon and is named MAXMIN@ followed by the
                // frame name. The onLoad wa_updateIcon call added next receives the same form and
                // frame names.
                CATButton_html.renderClickImage(
                    iRenderer,
                    iDocumentWriter,
                    minIconURL,
                    null,
                    "MAXMIN@" + frmName,
                    onClick,
                    false,
                    tooltip,
                    true);

                iDocumentWriter.addBodyEventHandler("onLoad",
                                                    "wa_updateIcon('" + iDocumentWriter.getFormName() + "', '" +
                                                    frmName + "');");
            }
        } // renderWorkAreaScript

        /*
         * implements com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer#computeSize
         */
        public override CATSize computeSize(CATDialog iDialog)
        {
            // Reports a zero size for any dialog.
            return new CATSize(0, 0);
        }
    } // LCAWorkArea_html
} // namespace PPRNBJdialog.portal.html
