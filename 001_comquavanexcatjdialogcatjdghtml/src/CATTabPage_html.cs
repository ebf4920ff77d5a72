/*
 * Renders a tab page as a three-by-three HTML table: the outer cells show the pieces of the
 * "TabPage.Border" theme skin, the centre cell holds the selected child, and the tab buttons sit
 * in the top middle cell. Every border piece and tab button is an image URL from
 * CATDrawServlet.getImageURI with this renderer as the generator. The argument array in each URL
 * (a piece code such as "LT" or "T", or a state letter plus a tab title) comes back to drawImage
 * and getImageSize, so those two must recognise the same codes that render writes. Clicking an
 * unselected tab submits through the hidden input that render writes, and translateMessage turns
 * the posted message into the new selection. computeSize and render both add the skin margins
 * around the child and take the tab row height as the larger of the tab height and the top margin,
 * so the size reserved matches the table drawn.
 */
using System;

namespace com.quavanex.catjdialog.catjdghtml {
//--------------------


public class CATTabPage_html : CATHTMLWidgetRenderer, CATIImageGenerator
{
    /// <summary>
    /// Scroll renderer obtained once in the constructor; render uses it to wrap the tab row in a
    /// scroll area and to get the scroller width that is taken off the row when tabs overflow.
    /// </summary>
    private CATScrollRenderer _sr;


    /// <summary>
    /// Length in pixels along the tiling direction of the repeated border strips: the top and
    /// bottom pieces are generated 10 pixels wide and the left and right pieces 10 pixels high,
    /// then repeated as cell backgrounds.
    /// </summary>
    public const int FIXED_BORDER_LENGTH = 10;

    public CATTabPage_html()
    {
        _sr = CATScrollRenderer.get();
        // Registers this instance with the draw servlet, so image URLs built with it as generator
        // can be drawn back through drawImage and getImageSize.
        CATDrawServlet.register(this);
    }


    /**
     * Position of the tab page border
     */
    private String getURI(CATDialog iDialog,
                          int w,
                          int h,
                          String iName)
    {
        // Builds the URL of a single-code border image of size w by h; the code travels as the
        // only element of the argument array and is read back as iArgs[0] in drawImage.
        return CATDrawServlet.getImageURI(iDialog, this, new CATSize(w, h), new String[] {iName});
    }



    /**
     * Image URI between 2 tabs(the first name showned and the second one selected)
     * iName1 corresponds to the tab page name expected and iName2 is the selected tab page
     */
    private String getURI(CATDialog iDialog,
                          int w,
                          int h,
                          String iName1,
                          String iName2)
    {
        // The first name is the state letter ("S", "N" or "H") and the second the tab title;
        // drawImage reads them as iArgs[0] and iArgs[1].
        return CATDrawServlet.getImageURI(iDialog, this,
                                          new CATSize(w, h), new String[] {iName1, iName2});
    }


    /**
     * Emits the HTML rendering code from <tt>iDialog</tt> at <tt>iPosition</tt>.
     * At that time, it is guaranteed that :
     * <ul>
     * <li><tt>iRenderer</tt> is the current renderer
     * <li><tt>iDocumentWriter</tt> is the current writer
     * </ul>
     * @param iRenderer the current renderer
     * @param iDocumentWriter the current HTML writer
     * @param iDialog the dialog implemented by this renderer
     * @param iPosition the rectangle into which to draw
     */
    public override void render(CATHTMLRenderer iRenderer,
                       CATHTMLDocumentWriter iDocumentWriter,
                       CATDialog iDialog,
                       CATRect iPosition)
    {
        CATTabPage_html aThis = this;

        CATTabPage aTabPage = (CATTabPage) iDialog;

        // Ajout d'un refresh sur changement de onglet
        // => Cela permet du notifier EventListeners par envoi de X-Event
        aTabPage.addCallback(CATPrivate._refreshSelection, iRenderer, "onInternalChange", null);


        //on recupere le child
        CATHTMLUtilities.DialogAndConstr aDialogAndConstr
            = CATHTMLUtilities.simplifyChild(aTabPage.getChild(aTabPage.getSelection()),
                                             new GC(0, 0, iPosition.w, iPosition.h,
                                                    0, 3));

        //rien a dessiner
        if (aDialogAndConstr == null)
            return;

        //on recupere son nom pour linker le tabpage avec le child
        String name = iRenderer.getName(iDialog);

        //espace par defaut
        String spaceWidget = new java.lang.StringBuffer().append("<img src=\"").append(iRenderer.getIconURI("blank.gif")).append("\" width=\"1\" height=\"1\" border=\"0\">").ToString();

        // Hidden input named after this dialog, holding the selected tab name; when simplifyChild
        // returned null the method has already returned, so neither this input nor any table is
        // written.
        iDocumentWriter.addHiddenInput(name, aTabPage.getSelection());


        com.quavanex.catjdialog.theme.CATTheme aTheme = CATHTMLTheme.getTheme(iDialog);
        com.quavanex.catjdialog.theme.CATSkin aBorder = aTheme.getSkin("TabPage.Border");
        // Margins of the border skin as used below: x is the left border width, w the right border
        // width, y the top corner height and minimum tab row height, h the bottom border height.
        CATRect aBorderImageMargin = aBorder.getMargins();

        //-----------------HORIZONTAL COMPONENTS-------
        iDocumentWriter.write("<table cellpadding=0");
        // In HTML debug mode the table gets two-pixel cell spacing and debug border tags;
        // otherwise cells touch so the border images join.
        if(CATHTMLUtilities.isHtmlDebugMode(iDialog)){
            iDocumentWriter.write(" cellspacing=2");
            CATHTMLUtilities.writeDebugTableBorderTags(iRenderer, iDocumentWriter, iDialog);
        }else{
            iDocumentWriter.write(" cellspacing=0");
        }

        // Under a loose constraint the table stretches to 100% along each axis that is justified
        // or unknown; with a fixed size the writer is instead told to reload on resize.
        if (CATPosition.isLooseConstr(iPosition)) {
            if (CATPosition.isHJustOrUnk(iPosition))
                iDocumentWriter.write(" width='100%'");
            if (CATPosition.isVJustOrUnk(iPosition))
                iDocumentWriter.write(" height='100%'");
        } else {
            iDocumentWriter.setReloadOnResize();
        }
        iDocumentWriter.writeln(">");

        iDocumentWriter.write("<tr>");

        //On calcul la taille des tabs
        CATRect aRect = new CATRect(0, 0,
                                    iPosition.w-aBorderImageMargin.x-aBorderImageMargin.w, aBorderImageMargin.y);

        // aRect describes the top middle cell: its width is the position width minus the left and
        // right margins, and its height starts at the top margin.
        bool barExist = false;
        if (aTabPage.getTabVisibility()) {
            CATSize sTabs = getTabsSize(iDialog);
            // The row grows to the tallest tab; for example a top margin of 6 and tabs 20 high
            // give a row 20 high.
            aRect.h = Math.Max(aRect.h, sTabs.h);

            //on regarde s'il existe un scroll bar
            if (CATPosition.isLooseConstr(iPosition)) {
                // Under a loose constraint a scroll area is always opened while tabs are visible;
                // with a fixed size only when the summed tab width exceeds the cell, e.g. 320
                // pixels of tabs in a 290-pixel cell, and then the scroller width is subtracted
                // from aRect.w.
                barExist = true;
            } else {
                if (sTabs.w > aRect.w) {
                    //put scroll bar
                    barExist = true;
                    CATSize aSize = _sr.getScrollerSize(aTheme, false);
                    aRect.w -= aSize.w;
                }
            }
        }

        //------------------------
        iDocumentWriter.write("<td nowrap align=right valign=bottom");
        iDocumentWriter.write(" width=");
        iDocumentWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(aBorderImageMargin.x));
        iDocumentWriter.write(" height=");
        iDocumentWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(aRect.h));
        iDocumentWriter.write(">");
        iDocumentWriter.write("<img class=JdgDynImg src='");
        // Top-left corner image, margin.x by margin.y, bottom-aligned in a cell as tall as the tab
        // row so it meets the top strip's border line.
        iDocumentWriter.write(aThis.getURI(iDialog, aBorderImageMargin.x, aBorderImageMargin.y, "LT"));
        iDocumentWriter.write("'>");
        iDocumentWriter.write("</td>");
        //------------------------
        iDocumentWriter.write("<td nowrap");
        iDocumentWriter.write(" class=JdgTopWPF");
        iDocumentWriter.write(" width='100%'");
        iDocumentWriter.write(" background='");
        // The top strip image is FIXED_BORDER_LENGTH wide and as tall as the tab row, repeated as
        // the background of the stretching middle cell; drawImage paints the skin's top edge at
        // the bottom of this strip, beneath the tabs.
        iDocumentWriter.write(aThis.getURI(iDialog, FIXED_BORDER_LENGTH, aRect.h, "T"));
        iDocumentWriter.write("'>");

        if (aTabPage.getTabVisibility()) {
            if (barExist) {
                // Tab images are written between the open and close scroll-area calls, so both
                // calls must stay under the same barExist condition.
                _sr.renderOpenScrollArea(iRenderer, iDocumentWriter, iDialog,
                                         aRect, false);
            }


            //write Tab list
            //align right because of left scroll bar
            for (java.util.Enumeration e = aTabPage.getTabs(); e.hasMoreElements();) {
                String tabName = (String) e.nextElement();
                String tabTitle = aTabPage.getTabTitle(tabName);

                // A tab is selected when its name equals the current selection; its state letter
                // picks both the measured size and the skin, font and colour it is drawn with.
                bool bIsSelected = tabName.Equals(aTabPage.getSelection());

                //----taille des images----
                CATSize aSize = aThis.getImageSize(aTheme, new String[] {(bIsSelected
                        ? "S" : "N"), tabTitle});


                // Each tab image is as wide as its own measured text and as tall as the whole tab
                // row; the selected tab gets no rollover image and no onClick action.
                if (bIsSelected) {
                    //image du tabe page selectionne
                    String imageURI
                        = aThis.getURI(iDialog, aSize.w, aRect.h, "S", tabTitle);
                    // The input name "TAB_" plus tab name, "@" and dialog name ties each button to
                    // its tab and to this tab page.
                    CATButton_html.renderClickImage(iRenderer,
                                               iDocumentWriter,
                                               imageURI, //Image normal
                                               null, //Image al rollover
                                               "TAB_" + tabName + "@" + name, // Nom + valeur
                                               null, //Action onClick
                                               true, //Input Type image
                                               tabTitle, //Value du champ de formulaire
                                               false); //disabled ?

                } else {
                    //image rollover
                    String strImage
                        = aThis.getURI(iDialog, aSize.w,
                                       aRect.h, "N", tabTitle);
                    // Unselected tabs swap to the "H" image on rollover and, when clicked, call
                    // submitHidden with the dialog name, the tab name and the form name.
                    String strParsingImage
                        = aThis.getURI(iDialog, aSize.w,
                                       aRect.h, "H", tabTitle);

                    //dans le cas ou l'utilisateur choisit un onglet on doit declencher la recuperation
                    //du data
                    String strAction
                        = new java.lang.StringBuffer().append("return submitHidden('").append(name).append("','").append(tabName).append("','").append(iDocumentWriter.getFormName()).append("');").ToString();

                    CATButton_html.renderClickImage(iRenderer,
                                               iDocumentWriter,
                                               strImage, //Image normal
                                               strParsingImage, //Image a rollover
                                               "TAB_" + tabName + "@" + name, // Nom + valeur
                                               strAction, //Action onClick
                                               true, //Input Type image
                                               tabTitle, //Value du champ de formulaire
                                               false); //disabled ?
                }

            }

            if (barExist) {
                _sr.renderCloseScrollArea(iRenderer, iDocumentWriter, iDialog,
                                         aRect, false);
            }
        }


        iDocumentWriter.writeln("</td>");


        //------------------------
        iDocumentWriter.write("<td nowrap align=left valign=bottom");
        iDocumentWriter.write(" width=");
        iDocumentWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(aBorderImageMargin.w));
        iDocumentWriter.write(">");

        iDocumentWriter.write("<img class=JdgDynImg src='");
        // Top-right corner image, margin.w wide and margin.y high.
        iDocumentWriter.write(aThis.getURI(iDialog, aBorderImageMargin.w, aBorderImageMargin.y, "TR"));
        iDocumentWriter.write("'>");

        iDocumentWriter.writeln("</td>");
        iDocumentWriter.writeln("</tr>");

        //-----------------INTERMET COMPONENTS---------
        iDocumentWriter.write("<tr>"); //Part with left margin

        // Content cell size: a 300 by 200 position with margins x=5, y=6, w=5, h=4 and a 20-pixel
        // tab row gives 290 by 176 (200 - 20 - 4).
        int w = iPosition.w - aBorderImageMargin.x - aBorderImageMargin.w;
        int h = iPosition.h - aRect.h - aBorderImageMargin.h;

        //------------------------
        iDocumentWriter.write("<td nowrap align=right");
        iDocumentWriter.write(" background='");
        // Left edge strip, margin.x wide and FIXED_BORDER_LENGTH high, repeated vertically; the
        // one-pixel blank image keeps the cell from being empty.
        iDocumentWriter.write(aThis.getURI(iDialog, aBorderImageMargin.x, FIXED_BORDER_LENGTH, "L"));
        iDocumentWriter.write("'>");
        iDocumentWriter.write(spaceWidget);
        iDocumentWriter.writeln("</td>");
        //------------------------
        iDocumentWriter.write("<td class=TabPageContent");
        // With a fixed size the content cell gets the pixel width and height computed above; under
        // a loose constraint it stretches like the outer table.
        if (CATPosition.isLooseConstr(iPosition)) {
            if (CATPosition.isHJustOrUnk(iPosition))
                iDocumentWriter.write(" width='100%'");
            if (CATPosition.isVJustOrUnk(iPosition))
                iDocumentWriter.write(" height='100%'");
        } else {
            iDocumentWriter.write(" width=");
            iDocumentWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(w));
            iDocumentWriter.write(" height=");
            iDocumentWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(h));
        }
        iDocumentWriter.write(" valign=top");
        iDocumentWriter.write(">");

        // The child is rendered at the content size, keeping the justification from the constraint
        // that simplifyChild returned.
        iRenderer.render(iDocumentWriter, aDialogAndConstr._dialog,
                         new CATPosition(0, 0, w, h, aDialogAndConstr._gc._justify));
        iDocumentWriter.write("</td>");
        //------------------------
        iDocumentWriter.write("<td nowrap align=left");
        iDocumentWriter.write(" background='");
        iDocumentWriter.write(aThis.getURI(iDialog, aBorderImageMargin.w, FIXED_BORDER_LENGTH, "R"));
        iDocumentWriter.write("'>");
        iDocumentWriter.write(spaceWidget);
        iDocumentWriter.writeln("</td>");

        iDocumentWriter.write("</tr>");
        //------------------------
        iDocumentWriter.write("<tr>"); //Part with bottom margin
        //------------------------
        iDocumentWriter.write("<td nowrap align=right valign=top");
        iDocumentWriter.write(" height=");
        iDocumentWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(aBorderImageMargin.h));
        iDocumentWriter.write("><img class=JdgDynImg src='");
        // Bottom row: the corners are margin-sized images, and the middle strip is
        // FIXED_BORDER_LENGTH wide and margin.h high, repeated horizontally.
        iDocumentWriter.write(aThis.getURI(iDialog, aBorderImageMargin.x, aBorderImageMargin.h, "BL"));
        iDocumentWriter.writeln("' border=0></td>");
        //------------------------
        iDocumentWriter.write("<td nowrap valign=top");
        iDocumentWriter.write(" background='");
        iDocumentWriter.write(aThis.getURI(iDialog, FIXED_BORDER_LENGTH, aBorderImageMargin.h, "B"));
        iDocumentWriter.write("'>");
        iDocumentWriter.write(spaceWidget);
        iDocumentWriter.writeln("</td>");
        //------------------------
        iDocumentWriter.write("<td nowrap align=right valign=top");
        iDocumentWriter.write("><img class=JdgDynImg src='");
        iDocumentWriter.write(aThis.getURI(iDialog, aBorderImageMargin.w, aBorderImageMargin.h, "BR"));
        iDocumentWriter.writeln("'></td>");
        //------------------------

        iDocumentWriter.writeln("</tr></table>");
    }

    /// <summary>
    /// The posted message is taken as the name of the new selected tab and handed to
    /// _internalSetSelection together with the notification list.
    /// </summary>
    public override void translateMessage(CATNotificationList iNotifications,
                                 CATDialog iDialog,
                                 String iMessage,
                                 String iMessageEx)
    {
        ((CATTabPage)iDialog)._internalSetSelection(iNotifications, iMessage);
    }


    public override CATSize computeSize(CATDialog iDialog)
    {
      CATTabPage aTabPage = (CATTabPage) iDialog;

      // On recupere le panel selectionne
      CATDialog aSelectedChild = aTabPage.getChild(aTabPage.getSelection());

      // With no selected child the tab page takes no space, even when tabs are visible.
      if (aSelectedChild == null) {
          return new CATSize(0, 0);
      }

      com.quavanex.catjdialog.theme.CATTheme aTheme = CATHTMLTheme.getTheme(iDialog);
      com.quavanex.catjdialog.theme.CATSkin aBorder = aTheme.getSkin("TabPage.Border");
      CATRect aBorderImageMargin = aBorder.getMargins();

    CATSize aSize1 = getTabsSize(iDialog);

    //Calcul de la taille du child

    CATSize aSize = getSize(aSelectedChild);

      // Resultat = ((Taille des tab) max (Marge verticale)) + (Taille du child)
      int w2 = aSize.w + aBorderImageMargin.x + aBorderImageMargin.w;
      // Width is the child width plus the left and right margins; height is the tab row (the
      // larger of tab height and top margin) plus child height plus bottom margin, the same sum
      // render uses. With a 290 by 176 child, margins 5, 6, 5, 4 and 20-pixel tabs this gives 300
      // by 200.
      int h2 = Math.Max(aSize1.h, aBorderImageMargin.y) + aSize.h + aBorderImageMargin.h;



      return new CATSize(w2, h2);
    }

    /**
     * Calculate the total size of the tabs
     */
    public virtual CATSize getTabsSize(CATDialog iDialog)
    {
       CATTabPage aTabPage = (CATTabPage) iDialog;

       com.quavanex.catjdialog.theme.CATTheme aTheme = CATHTMLTheme.getTheme(iDialog);
       java.util.Enumeration e = aTabPage.getTabs();
       int w=0;
       int h=0;

       // Taille des Tabs
      if(aTabPage.getTabVisibility()){
          // Tab widths are summed and the height is that of the tallest tab; hidden tabs give 0 by
          // 0. Each tab is measured in its own state, so the selected tab's skin and font can
          // change the total.
          while(e.hasMoreElements()) {
                      String tabName = (String)e.nextElement();
                      String title = aTabPage.getTabTitle(tabName);
                      // Is this the selected tab page ?
                      bool isSelected = tabName.Equals(aTabPage.getSelection());
                      // Compute the size...
                      CATSize aTabSize = getImageSize(aTheme, new String[] {(isSelected ? "S" : "N"), title});

                      w+=aTabSize.w;   // We need to add all tabs
                      // The max tool bar BUT the current area
                      h = Math.Max(h, aTabSize.h);
                    }
                  }

      return new CATSize(w,h);
    }
     /**
     * _InternalDraw a l'image du tabPage (rectangle de taille l*h)
     */
    public virtual void drawImage(com.quavanex.catjdialog.theme.CATTheme iTheme,
                                    com.quavanex.catjdialog.theme.CATIGraphicContext iGC,
                                    CATSize iSize,
                                    String[] iArgs)
   {

        // The first argument picks what to draw: "N", "H" and "S" draw the title in iArgs[1] with
        // the normal, highlight or selected skin, font and colour, and the arrow codes paint their
        // skin over the whole image.
        if (iArgs[0].Equals("N")) {
            CATDrawServlet.drawText(iGC, iTheme.getSkin("TabPage.Normal"), //NORMAL_OFF
                                    iTheme.getFont("TabPage.Font"), //NORMAL_OFF
                                    iTheme.getColor("TabPage.Text"), iArgs[1],
                                    iSize);
        } else if (iArgs[0].Equals("H")) {
            CATDrawServlet.drawText(iGC, iTheme.getSkin("TabPage.Highlight"), //HIGHLIGHT
                                    iTheme.getFont("TabPage.Highlight"), //HIGHLIGHT
                                    iTheme.getColor("TabPage.Highlight"), iArgs[1],
                                    iSize);
        } else if (iArgs[0].Equals("S")) {
            CATDrawServlet.drawText(iGC, iTheme.getSkin("TabPage.Selected"), //SELECTED
                                    iTheme.getFont("TabPage.Selected"), //SELECTED
                                    iTheme.getColor("TabPage.Selected"), iArgs[1],
                                    iSize);
        } else if (iArgs[0].Equals("Next")) {
            //----NEXT------
            com.quavanex.catjdialog.theme.CATSkin aSkin = iTheme.getSkin("TabPage.Next");
            aSkin.paint(iGC, 0, 0, iSize.w, iSize.h);
        } else if (iArgs[0].Equals("Previous")) {
            //----PREVIOUS------
            com.quavanex.catjdialog.theme.CATSkin aSkin = iTheme.getSkin("TabPage.Previous");
            aSkin.paint(iGC, 0, 0, iSize.w, iSize.h);
        } else if (iArgs[0].Equals("Next.Disable")) {
            //---NEXT.DISABLE----
            com.quavanex.catjdialog.theme.CATSkin aSkin = iTheme.getSkin("TabPage.Next.Disable");
            aSkin.paint(iGC, 0, 0, iSize.w, iSize.h);
        } else if (iArgs[0].Equals("Previous.Disable")) {
            //-----PREVIOUS.DISABLE------
            com.quavanex.catjdialog.theme.CATSkin aSkin = iTheme.getSkin("TabPage.Previous.Disable");
            aSkin.paint(iGC, 0, 0, iSize.w, iSize.h);
        } else {
            // ----BORDERS----
            com.quavanex.catjdialog.theme.CATSkin aSkin = iTheme.getSkin("TabPage.Border");
            // Any other code is treated as a border piece: the background colour fills the image,
            // then the border skin is painted at its minimal size (the margins summed) or
            // stretched along one axis, and shifted so only the wanted part falls inside the
            // image.
            com.quavanex.catjdialog.theme.CATIColor aColor = iTheme.getColor("Background");

            // Fill BackGround :
            iGC.fillRect(aColor, 0, 0, iSize.w, iSize.h);

            CATRect aRect = aSkin.getMargins();

            if (iArgs[0].Equals("LT")) {
                aSkin.paint(iGC, 0, 0, aRect.x
                            + aRect.w, aRect.y + aRect.h);
            } else if (iArgs[0].Equals("TR")) {
                // For TR the skin is shifted left by margin.x, so in an image margin.w wide only
                // the right-hand margin shows.
                aSkin.paint(iGC, -(aRect.x), 0, aRect.x
                            + aRect.w, aRect.y + aRect.h);
            } else if (iArgs[0].Equals("BL")) {
                aSkin.paint(iGC, 0, -aRect.y, aRect.x
                            + aRect.w, aRect.y + aRect.h);
            } else if (iArgs[0].Equals("BR")) {
                aSkin.paint(iGC, -(aRect.x), -(aRect.y),
                            aRect.x + aRect.w, aRect.y + aRect.h);
            } else if (iArgs[0].Equals("T")) {
                // With margins 4, 6, 4, 4 and a 10 by 20 image, the skin is painted at (-4, 14)
                // with size 18 by 10, so its 6-pixel top edge fills rows 14 to 19 at the bottom of
                // the strip.
                aSkin.paint(iGC, -aRect.x, iSize.h - aRect.y,
                            iSize.w + aRect.x + aRect.w, aRect.y + aRect.h);
            } else if (iArgs[0].Equals("B")) {
                aSkin.paint(iGC, -aRect.x, -aRect.y,
                            iSize.w + aRect.x + aRect.w, aRect.y + aRect.h);
            } else if (iArgs[0].Equals("L")) {
                // For L the image is margin.x wide, so the horizontal shift is zero; the skin is
                // stretched to the image height plus both margins and shifted up by margin.y,
                // leaving only the left edge between the corners visible.
                aSkin.paint(iGC, iSize.w - aRect.x, -aRect.y,
                            aRect.x + aRect.w, iSize.h + aRect.y + aRect.h);
            } else if (iArgs[0].Equals("R")) {
                aSkin.paint(iGC, -aRect.x, -aRect.y,
                            aRect.x + aRect.w, iSize.h + aRect.y + aRect.h);
            }
        }
    }


    /**
    * Obtient les dimensions _InternalDraw l'image du tabPage (rectangle de taille l*h)
    */
    public virtual CATSize getImageSize(com.quavanex.catjdialog.theme.CATTheme iTheme,
                                         String[] iArgs)
   {

        // Sizes exist here only for "N", "H", "S", "Next" and "Previous"; the text sizes use the
        // same skin and font pairs as drawImage, so measured tabs match drawn ones. Any other code
        // gives null.
        if (iArgs[0].Equals("N")) {
            return CATDrawServlet.getTextSize(iTheme.getSkin("TabPage.Normal"), iTheme.getFont("TabPage.Font"), //NORMAL_OFF
                                              iArgs[1]);
        }

        if (iArgs[0].Equals("H")) { //HIGHLIGHT
            return CATDrawServlet.getTextSize(iTheme.getSkin("TabPage.Highlight"), iTheme.getFont("TabPage.Highlight"), //HIGHLIGHT
                                              iArgs[1]);
        }

        if (iArgs[0].Equals("S")) { //SELECTED
            return CATDrawServlet.getTextSize(iTheme.getSkin("TabPage.Selected"), iTheme.getFont("TabPage.Selected"), //SELECTED
                                              iArgs[1]);
        }

        if (iArgs[0].Equals("Next")) {
            //----NEXT------
            com.quavanex.catjdialog.theme.CATSkin aSkin = iTheme.getSkin("TabPage.Next");
            return aSkin.getPreferredSize();
        }

        if (iArgs[0].Equals("Previous")) {
            //----PREVIOUS------
            com.quavanex.catjdialog.theme.CATSkin aSkin = iTheme.getSkin("TabPage.Previous");
            return aSkin.getPreferredSize();
        }


        return null;
    }


    public virtual String getName()
    {
        // Fixed name "Tab" that this image generator reports.
        return "Tab";
    }
}


}
