/*
 * Renders a portal dialog as an HTML frameset with a banner row, a middle row and, when a child
 * named "Footer" exists, a footer row. render measures the header and each starter area with
 * getSize and writes the outer row sizes from those numbers. It then opens a nested column
 * frameset: the starters go in the first column, stacked in a further row frameset when there are
 * several, and the work area, rendered through the renderer, goes in the second. The order of
 * written frames must match the order of the size lists, or frames land in the wrong slots. Each
 * frame gets a style manager whose renderFrameRoot sets the body class of that frame's document.
 * The first starter's manager also writes collapse and expand buttons, and OverloadStyleManager
 * can also link a stylesheet chosen by a suffix.
 */
using System;
using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.catjdghtml.impl;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog.portal.html
{
    /**
     * HTML Renderer for a LCAPortal
     */
    public class LCAPortal_html : CATHTMLWidgetRenderer
    {

        // Spaces between starters
        private const int HGAP = 5;
        /// <summary>
        /// Added to each measured starter height before the heights are summed and turned into row
        /// percentages.
        /// </summary>
        private const int VGAP = 10;

        // Minimium width of the starter area
        private const int MIN_STARTER_WIDTH = 200;

        /**
         * implements com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer#renderDocumentRoot
         */
        public override void renderDocumentRoot(CATHTMLRenderer iRenderer, CATHTMLRootDef iRootDef, CATDialog iRootDialog, CATRect iPosition)
        {
            // Marks the root definition with type 1, the same value LCAWorkArea_html sets for its
            // own root.
            iRootDef.setType(1);
        }


        /**
         * implements com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer#render
         */
        public override void render(CATHTMLRenderer iRenderer,
                                    CATHTMLDocumentWriter iDocumentWriter,
                                    CATDialog iDialog,
                                    CATRect iPosition)
        {
            // The cast throws InvalidCastException if the dialog is not an LCAPortal.
            LCAPortal dialog = (LCAPortal) iDialog;
            CATTheme theme = CATHTMLTheme.getTheme(iDialog);

            // Set title
            iDocumentWriter.writeInHeader("<title>");
            iDocumentWriter.writeInHeader(dialog.getTitle());
            iDocumentWriter.writeInHeader("</title>\n");

            // Main frame set
            int nbStarters = dialog.countStarterAreas();

            // Compute the size of items
            CATSize[] starterSizes = new CATSize[nbStarters];
            // The starter column starts at MIN_STARTER_WIDTH and only grows to the widest padded
            // starter. For example, starters 180 and 240 wide become 185 and 245, so the column is
            // 245; a single starter 150 wide stays at 200.
            int starterWidth = MIN_STARTER_WIDTH;
            int starterTotalHeight = 0;

            for (int i = 0; i < nbStarters; i++)
            {
                starterSizes[i] = getSize(dialog.getStarterArea(i));
                starterSizes[i].w += HGAP;
                starterSizes[i].h += VGAP;
                // The total includes VGAP for every starter and is the denominator of the
                // percentage split written for stacked starters.
                starterTotalHeight += starterSizes[i].h;
                if (starterSizes[i].w > starterWidth)
                    starterWidth = starterSizes[i].w;
            }

            // Get the size of the header
            CATSize headerSize = getSize(dialog.getHeader());
            // The footer is found by child name. When it is absent, the outer frameset has two
            // rows and no footer frame is written.
            CATDialog footArea = dialog.getChild("Footer");
            CATSize footAreaSize = footArea != null ? getSize(footArea) : null;
            // The header row is padded with HGAP (5), not VGAP, so a 40-pixel header gives a
            // 45-pixel row.
            headerSize.h += HGAP;

            // Rows are header height, then '*' for the middle, then the footer height if there is
            // one. For example, header 45 and footer 30 give rows='45,*,30'.
            iDocumentWriter.write("<FRAMESET rows='");
            iDocumentWriter.write(headerSize.h.ToString());
            iDocumentWriter.write(",*");
            if (footArea != null)
            {
                iDocumentWriter.write(",");
                iDocumentWriter.write(footAreaSize.h.ToString());
            }
            iDocumentWriter.writeln("' framespacing=0 border=0>");


            // Render the header
            CATJdgFrameImpl frame = CATJdgFrameImpl.renderFrameForWidget(
                iRenderer,
                iDocumentWriter,
                dialog.getHeader(),
                "frameborder=0 noresize scrolling=no",
                "Banner");

            // Style manodifier for the header
            frame.setStyleManager(new BodyClassStyleManager("Portal_Banner"));

            // Render the FrameSets
            if (nbStarters > 0)
            {
                // The middle row becomes a two-column frameset with id FSCOLLAPSE. The starter
                // column is starterWidth pixels wide and the work area takes the rest. This
                // frameset is opened only when there is at least one starter.
                iDocumentWriter.write("  <FRAMESET id='FSCOLLAPSE' cols='");
                iDocumentWriter.write(starterWidth.ToString());
                iDocumentWriter.writeln(",*' framespacing=4 border=4 bordercolor='" +
                    theme.getColor("Portal.Vertical.Sep").getName() +
                    "'>");

                // Render the starters as a single frame
                // they may be embedded in a frameset
                if (nbStarters > 1)
                {
                    iDocumentWriter.write("    <FRAMESET rows='");

                    // Every starter but the last gets an integer percentage, and the last gets
                    // '*', so truncation is absorbed there. For example, padded heights 100, 150
                    // and 250 (total 500) give rows='20%,30%,*'.
                    for (int i = 0; i < nbStarters - 1; i++)
                    {
                        String percentSize = ""
                                             + (100 * starterSizes[i].h / starterTotalHeight);
                        iDocumentWriter.write(percentSize);
                        iDocumentWriter.write("%,");
                    }
                    iDocumentWriter.writeln("*' framespacing=2 border=2 bordercolor='" +
                        theme.getColor("Portal.Starters.Sep").getName() +
                        "'>");
                }

                // Render the frames
                for (int i = 0; i < nbStarters; i++)
                {
                    CATDialog startDialog = dialog.getStarterArea(i);
                    CATJdgFrameImpl starterFrame =
                        CATJdgFrameImpl.renderFrameForWidget(
                            iRenderer,
                            iDocumentWriter,
                            startDialog,
                            "scrolling=no frameborder=0",
                            "Starter" + i);
                    // Only the first starter gets the collapse and expand buttons. The others only
                    // get a body class and a background colour key, for example Portal_Starter_1.
                    if (i == 0)
                        starterFrame.setStyleManager(
                            new CollapseStyleManager("Portal_Starter_" + i));
                    else
                        starterFrame.setStyleManager(
                            new TransparentStyleManager("Portal_Starter_" + i));
                }
                // Closes the nested rows frameset only when one was opened above.
                if (nbStarters > 1)
                    iDocumentWriter.writeln("    </FRAMESET>");
            }

            // Render the working area
            iRenderer.render(iDocumentWriter, dialog.getWorkArea(), null);
            // The work area was written just before this line, so it fills the '*' column. Without
            // starters it fills the outer middle row directly.
            if (nbStarters > 0)
                iDocumentWriter.writeln("  </FRAMESET>");

            // Footer
            if (footArea != null)
            {
                // Written after the middle row so that it matches the third size in the outer rows
                // list.
                CATJdgFrameImpl footer =
                        CATJdgFrameImpl.renderFrameForWidget(
                            iRenderer,
                            iDocumentWriter,
                            footArea,
                            "frameborder=0 noresize scrolling=no",
                            "Footer");
                // The footer reuses the banner's body class.
                footer.setStyleManager(new BodyClassStyleManager("Portal_Banner"));
            }

            // End FrameSet
            iDocumentWriter.writeln("</FRAMESET>");
        }

        /**
         * implements com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer#translateMessage
         */
        public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx)
        {
            // No user message displayed
        }

        /*
         * implements com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer#computeSize
         */
        public override CATSize computeSize(CATDialog iDialog)
        {
            // Reports a zero size for any dialog.
            return new CATSize(0, 0);
        }

        // StyleManger for the working area : simply sets the body class
        public class BodyClassStyleManager : CATIFrameStyleManager
        {
            /// <summary>
            /// Body class applied to the frame document; it is set once in the constructor.
            /// </summary>
            private String _class;
            public BodyClassStyleManager(String iClass) { _class = iClass; }
            public virtual void renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, String iPathInfo, Hashtable iParams)
            {
                // The only styling this manager does.
                iWriter.setBodyClass(_class);
            }
        } // BodyClassStyleManager

        // StyleManger for the working area : simply sets the body class and transparent background color
        public class TransparentStyleManager : CATIFrameStyleManager
        {
            private String _class;
            public TransparentStyleManager(String iClass) { _class = iClass; }

            public virtual CATIColor getBgColor(CATTheme theme)
            {
                // The theme key comes from the class name with underscores turned into dots. For
                // example, Portal_Starter_0 looks up Portal.Starter.0.Background.
                return theme.getColor((_class.Replace('_', '.')) + ".Background");
            }
            public virtual void renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, String iPathInfo, Hashtable iParams)
            {
                // Same body-class step as BodyClassStyleManager. The difference is getBgColor,
                // which subclasses use.
                iWriter.setBodyClass(_class);
            }
        }// TransparentStyleManager

        // StyleManger for a frame + collapse button
        public class CollapseStyleManager : TransparentStyleManager
        {
            public CollapseStyleManager(String iClass) : base(iClass) { }
            public override void renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, String iPathInfo, Hashtable iParams)
            {
                // Sets the body class first, then adds the collapse markup.
                base.renderFrameRoot(iRoot, iRenderer, iWriter, iPathInfo, iParams);

                // Included before the markup whose onClick handlers call JdgCollapse_collapse and
                // JdgCollapse_expand.
                iWriter.includeScript("FSCollapser.js");

                // Each button image has a normal and a hover icon and swaps its src on mouse over
                // and mouse out.
                String clpLeftIcon = iRenderer.getIconURI("CollapseLeft.gif");
                String clpLeftIconHover = iRenderer.getIconURI("CollapseLeftH.gif");

                String clpRightIcon = iRenderer.getIconURI("CollapseRight.gif");
                String clpRightIconHover = iRenderer.getIconURI("CollapseRightH.gif");

                // The collapse image (good place for buttons)
                iWriter.write("<div id='CollapseDiv' style='position:absolute;width:15px;top:0;right:0;visibility:visible;z-index:100;'>");
                // The collapse button starts visible, pinned to the top-right corner above other
                // content (z-index 100).
                iWriter.write("<img style='margin-top: 5; margin-right: 2;' align=right border=0  " +
                              "src='");
                iWriter.write(clpLeftIcon);
                iWriter.write("' onClick='JdgCollapse_collapse(event);' onMouseOver=\"this.src='");
                iWriter.write(clpLeftIconHover);
                iWriter.write("';\" onMouseOut=\"this.src='");
                iWriter.write(clpLeftIcon);
                iWriter.write("';\">");
                iWriter.writeln("</div>");

                // Expand image
                CATTheme theme = CATHTMLTheme.getTheme(iRoot);
                // The expand strip starts hidden, at full height, painted with the starter's theme
                // background, for example Portal.Starter.0.Background for the first starter.
                CATIColor bgColor = getBgColor(theme);
                iWriter.write("<div id='ExpandDiv' style='background-color:"
                              + bgColor.getName()
                              + ";position:absolute;height:100%;visibility:hidden;z-index:100;'>");
                iWriter.write("<img style='margin-top: 5; margin-left: 2; margin-right: 2;' align=left border=0 " +
                              " src='");
                iWriter.write(clpRightIcon);
                iWriter.write("' onClick='JdgCollapse_expand(event);' onMouseOver=\"this.src='");
                iWriter.write(clpRightIconHover);
                iWriter.write("';\" onMouseOut=\"this.src='");
                iWriter.write(clpRightIcon);
                iWriter.write("';\">");
                iWriter.writeln("</div>");
            }
        } // CollapseStyleManager

        /**
         * style manager for the portal dialog frames
         * it sets both body and form class
         * it needs to include a css
         */
        public class OverloadStyleManager : CATIFrameStyleManager
        {
            /// <summary>
            /// Body class for the frame document.
            /// </summary>
            private String _class;
            /// <summary>
            /// Optional stylesheet suffix; when null, no extra stylesheet link is written.
            /// </summary>
            private String _groupSuffix;

            public OverloadStyleManager(String iClass, String iGroupSuffix)
            {
                _class = iClass;
                _groupSuffix = iGroupSuffix;
            }

            public virtual void renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, String iPathInfo, Hashtable iParams)
            {
                // Must include a supplementary css for the given suffix
                if (_groupSuffix != null)
                {
                    // Built from the session's css URI, then "/", then the theme name, then
                    // "?Suffix=" and the suffix, for example <css URI>/<theme>?Suffix=<suffix>.
                    String href
                        = CATServletManager.getURI(iRoot.getSession(), "css")
                          + "/"
                          + CATTheme.getThemeName(iRoot.getSession())
                          + "?Suffix=" + _groupSuffix;
                    String content =
                        "<link rel='stylesheet' type='text/css' href='" + href + "'>\n";

                    // The link tag is handed to writeScript under the key CSS_OL rather than
                    // written inline.
                    iWriter.writeScript("CSS_OL", content);
                } // If with suffix

                // Set the body class
                iWriter.setBodyClass(_class);

            } //renderFrameRoot
        } // OverloadStyleManager
    } // LCAPortal_html
} // namespace PPRNBJdialog.portal.html
