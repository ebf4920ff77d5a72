/*
 * Renders a portal dialog as nested HTML framesets. The outer frameset has a banner row, a middle
 * row and, when a child named Footer exists, a footer row. When starter areas exist, the middle
 * row splits into a starter column beside the work area, with the starters stacked in rows. render
 * first measures the starters, header and footer, then writes the row heights and emits each frame
 * through CATJdgFrameImpl. Each frame gets a style manager whose renderFrameRoot sets that frame's
 * body class; the first starter also gets collapse and expand controls.
 */
using System;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjdialog.catjdghtml.impl;
using com.quavanex.catjsystem;
using java.util;
using java.io;

namespace com.quavanex.catjdialog.catjdghtml
{
    /// <summary>
    /// HTML Renderer for the Portal.
    /// </summary>
    public partial class CATPortal_html : CATHTMLWidgetRenderer
    {
        /// <summary>
        /// HGAP pads each starter's width and the banner's height; VGAP pads each starter's height.
        /// </summary>
        private const int HGAP = 5;
        private const int VGAP = 10;
        /// <summary>
        /// Lower bound for the starter column width, however narrow the starters measure.
        /// </summary>
        private const int MIN_STARTER_WIDTH = 200;

        //--------------------------------------------------------------------------------
        public override void renderDocumentRoot(CATHTMLRenderer iRenderer, CATHTMLRootDef iRootDef, CATDialog iRootDialog, CATRect iPosition)
        {
	        // The root is marked as a frameset because render writes FRAMESET markup instead of
	        // body content.
	        iRootDef.setType(CATHTMLRootDef.FRAMESET);
        }
        //--------------------------------------------------------------------------------
        public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
        {
      	    CATPortal  d = (CATPortal) iDialog;
            notifyCreated(d);
            CATTheme theme = CATHTMLTheme.getTheme(iDialog);
            // 1. write the head of the document
            iDocumentWriter.writeInHeader("<title>");
            iDocumentWriter.writeInHeader(d.getTitle());
            iDocumentWriter.writeInHeader("</title>\n");

            //------------
            int w = MIN_STARTER_WIDTH;
            int h = 0;
            // h totals the padded starter heights for the percentage split below, and w ends as
            // the widest padded starter, at least 200. Starters of 150x90 and 250x190 become
            // 155x100 and 255x200, giving w = 255 and h = 300.
            int nbStarters = d.countStarterAreas();
            CATSize[] starterSizes = new CATSize[nbStarters];
            for (int i = 0; i < nbStarters; i++)
            {
                starterSizes[i] = getSize(d.getStarterArea(i));
                starterSizes[i].w += HGAP;
                starterSizes[i].h += VGAP;
                h += starterSizes[i].h;
                if (starterSizes[i].w > w)
                    w = starterSizes[i].w;
            }
            //-------
            CATSize bannerSize = getSize(d.getHeader());
            CATDialog footer        = d.getChild("Footer");
            CATSize footerSize      = footer != null ? getSize(footer) : null;
            // The first row is the banner's measured height plus HGAP, the middle row takes the
            // rest with *, and the footer row, when present, takes its measured height.
            bannerSize.h += HGAP;
            //-------
            iDocumentWriter.write("<FRAMESET rows='");
            iDocumentWriter.write(bannerSize.h.ToString());
            iDocumentWriter.write(",*");
            if (footer != null)
            {
                iDocumentWriter.write(",");
                iDocumentWriter.write(footerSize.h.ToString());
            }
            iDocumentWriter.writeln("' framespacing=0 border=0>");

            // the banner
            //-------
            CATJdgFrameImpl banner = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter, d.getHeader(), "frameborder=0 noresize scrolling=no", "Banner");
            // Banner frame body class is Portal_Banner.
            banner.setStyleManager(new BodyClassStyleManager("Portal_Banner"));
            //-------

            if (nbStarters > 0)
            {
                //-------
                iDocumentWriter.write("  <FRAMESET id='FSCOLLAPSE' cols='");
                iDocumentWriter.write(w.ToString());
                // Column frameset FSCOLLAPSE puts the starter column at width w and gives the rest
                // to the work area; the separator color comes from the theme key
                // Portal.Vertical.Sep.
                iDocumentWriter.writeln(",*' framespacing=4 border=4 bordercolor='"+theme.getColor("Portal.Vertical.Sep").getName()+"'>");
                //-------

                if (nbStarters > 1)
                {
                    //-------
                    iDocumentWriter.write("    <FRAMESET rows='");
                    // Each starter except the last gets its integer percentage of h, and the last
                    // gets *, so rounding leftovers fall to it; the example above writes '33%,*'.
                    for (int i = 0; i < nbStarters - 1; i++)
                    {
                        String p = (100 * starterSizes[i].h / h).ToString();
                        iDocumentWriter.write(p);
                        iDocumentWriter.write("%,");
                    }
                    iDocumentWriter.writeln("*' framespacing=2 border=2 bordercolor='" + theme.getColor("Portal.Starters.Sep").getName() + "'>");
                    //-------
                }

                // Starters go inside the nested rows frameset, or directly into FSCOLLAPSE when
                // there is only one.
                for (int i = 0; i < nbStarters; i++)
                {
                    //-------
                    CATDialog s = d.getStarterArea(i);
                     // Frames are named Starter plus the index; only the first starter gets the
                     // collapse style manager, and the others get a themed transparent background.
                     CATJdgFrameImpl frame = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter, s, "scrolling=no frameborder=0", "Starter" + i);
                    //-------
                    if (i==0)
                        frame.setStyleManager(new CollapseStyleManager("Portal_Starter_" + i));
                    else
                        frame.setStyleManager(new TransparentStyleManager("Portal_Starter_" + i));
                }

                // Closing tags mirror the openings in reverse. The work area is rendered after the
                // starter column closes, as the second column of FSCOLLAPSE, or directly as the
                // middle row when there are no starters.
                if (nbStarters > 1)
                {
                    //-------
                    iDocumentWriter.writeln("    </FRAMESET>");
                    //-------
                }
            }
            //-------
            iRenderer.render(iDocumentWriter, d.getWorkArea(),null);
            //-------

            if (nbStarters > 0)
            {
                //-------
                iDocumentWriter.writeln("  </FRAMESET>");
                //-------
            }

            // Footer reuses the banner's body class, Portal_Banner.
            if (footer !=null)
            {
                CATJdgFrameImpl foot = CATJdgFrameImpl.renderFrameForWidget(iRenderer, iDocumentWriter, footer, "frameborder=0 noresize scrolling=no", "Footer");
                foot.setStyleManager(new BodyClassStyleManager("Portal_Banner"));
            }

            iDocumentWriter.writeln("</FRAMESET>");
        }

        //--------------------------------------------------------------------------------

        public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
        {
        }

      //---------------------------------------------------------------------

      public override CATSize     computeSize   (CATDialog iDialog)
        {
            // Returns an empty size whatever the dialog contains.
            return new CATSize(0,0);
        }
    
    
        //---------------------------------------------------------------------
        // each frameset for a widget will add a specific class to the body
        public class BodyClassStyleManager : CATIFrameStyleManager
        {
            /// <summary>
            /// Stores the body class that renderFrameRoot applies to the frame's document.
            /// </summary>
            public BodyClassStyleManager(string iClass)
            {
                _class = iClass;
            }
            public virtual void renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, string iPathInfo, Hashtable iParams)
            {
                iWriter.setBodyClass(_class);
            }
            private string _class;
        }

        //---------------------------------------------------------------------
        public class TransparentStyleManager : CATIFrameStyleManager
        {
            public TransparentStyleManager(string iClass)
            {
                _class = iClass;
            }
            public virtual CATIColor getBgColor(CATTheme theme)
            {
                // Turns the class into a theme key by replacing underscores with dots:
                // Portal_Starter_1 reads Portal.Starter.1.Background.
                return theme.getColor(_class.Replace('_', '.') + ".Background");
            }
            public virtual void renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, string iPathInfo, Hashtable iParams)
            {
                iWriter.setBodyClass(_class);
            }
            private string _class;
        }

        //---------------------------------------------------------------------
        public class CollapseStyleManager : TransparentStyleManager
        {
            public CollapseStyleManager(string iClass) : base(iClass) { }
            public override void renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, string iPathInfo, Hashtable iParams)
            {
                // Base call sets the body class before the collapse markup is written.
                base.renderFrameRoot(iRoot, iRenderer, iWriter, iPathInfo, iParams);

                // The onClick handlers written below call JdgCollapse_collapse and
                // JdgCollapse_expand, which come from this included script.
                iWriter.includeScript("FSCollapser.js");

                // render icon to click
                string imgColap = iRenderer.getIconURI("CollapseLeft.gif");
                string imgColapH = iRenderer.getIconURI("CollapseLeftH.gif");
                string imgExp = iRenderer.getIconURI("CollapseRight.gif");
                string imgExpH = iRenderer.getIconURI("CollapseRightH.gif");


                // CollapseDiv starts visible at the top right with the collapse icon; hovering
                // swaps in the H variant and mouse-out restores the plain one.
                iWriter.write("<div id='CollapseDiv' style='position:absolute;width:15px;top:0;right:0;visibility:visible;z-index:100;'>");
                iWriter.write("<img style='margin-top: 5; margin-right: 2;' align=right border=0 " + " src='");
                iWriter.write(imgColap);
                iWriter.write("' onClick='JdgCollapse_collapse(event);'" + " onMouseOver=\"this.src='");
                iWriter.write(imgColapH);
                iWriter.write("';\" onMouseOut=\"this.src='");
                iWriter.write(imgColap);
                iWriter.write("';\">");
                iWriter.writeln("</div>");

                CATTheme theme = CATHTMLTheme.getTheme(iRoot);
                // ExpandDiv starts hidden at full height, painted with the same theme background
                // as the transparent starters, and holds the expand icon.
                CATIColor color = getBgColor(theme);
                iWriter.write("<div id='ExpandDiv' style='background-color:");
                iWriter.write(color.getName());
                iWriter.write(";position:absolute;height:100%;visibility:hidden;z-index:100;'>");
                iWriter.write("<img style='margin-top: 5; margin-left: 2; margin-right: 2;' align=left border=0 " + " src='");
                iWriter.write(imgExp);
                iWriter.write("' onClick='JdgCollapse_expand(event);'" + " onMouseOver=\"this.src='");
                iWriter.write(imgExpH);
                iWriter.write("';\" onMouseOut=\"this.src='");
                iWriter.write(imgExp);
                iWriter.write("';\">");
                iWriter.writeln("</div>");

            }
        }
        //---------------------------------------------------------------------

      public class OverloadStyleManager : CATIFrameStyleManager
      {
        /// <summary>
        /// A null suffix skips the extra stylesheet, so only the body class is set.
        /// </summary>
        public OverloadStyleManager(string iClass, string iGroupSuffix)
        {
          _class = iClass;
          _groupSuffix = iGroupSuffix;  
        }
      
        public virtual void renderFrameRoot(CATDialog iRoot, CATHTMLRenderer iRenderer, CATDocWriterImpl iWriter, string iPathInfo, Hashtable iParams)
        {
          if (_groupSuffix != null)
          {
                // Link target is the css URI for the session plus the session's theme name, with
                // the suffix passed as the Suffix query parameter.
                string uri = CATServletManager.getURI(iRoot.getSession(),"css") + "/" + CATTheme.getThemeName(iRoot.getSession()) + "?Suffix=" + _groupSuffix;
 
	            String cssLine = "<link rel='stylesheet' type='text/css' href='" + uri +"'>\n";
              // Stylesheet link goes under the key CSS_OL.
              iWriter.writeScript("CSS_OL", cssLine);  
          }

      
            iWriter.setBodyClass(_class);
        }
        private string _groupSuffix;
        private string _class;
      }

    }
}
