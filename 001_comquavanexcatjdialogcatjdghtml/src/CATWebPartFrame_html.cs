/*
 * Renders a web part frame in one of two ways: as its bare content, or, when the border is on, as
 * a three-column HTML table. The table's corner and edge cells use images that this same class
 * draws through a draw servlet. The constructor registers the instance with that servlet and takes
 * an overlay image generator for the title. render builds URIs carrying a size and a part code
 * (LT, T, TR, L, R, BL, B, BR), and drawImage paints the border skin into that size, offset so the
 * matching slice of the skin shows. computeSize and getHeaderSize use the same skin margins and
 * title image size as render.
 */
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;

namespace com.quavanex.catjdialog.catjdghtml
{

  /**
   * <p> Renderer html du composant <code> CATWebPartFrame </code>. </p>
   *
   * <p> @see com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer </p>
   */
    public class CATWebPartFrame_html : 
        CATHTMLWidgetRenderer, CATIImageGenerator
    {
     override public void render(
                                 CATHTMLRenderer	 	  iRenderer,
                                 CATHTMLDocumentWriter  iWriter,
                                 CATDialog		 iDialog,
                                 CATRect			 iPosition) //throws IOException
        {
        CATWebPartFrame	dialog = (CATWebPartFrame)iDialog;

        // Child-added and child-removed notifications both call the renderer's onInternalChange,
        // so changing the frame's content leads back into the renderer.
        dialog.addCallback(					       
            dialog.getNewChildNotification(), iRenderer, 
            "onInternalChange", null);
        dialog.addCallback(					       
            dialog.getRemoveChildNotification(), iRenderer, 
            "onInternalChange", null);

        // Without a border the content is rendered directly in the frame's own rectangle and no
        // table is written; a frame with no content then writes nothing.
        if ( !dialog.getBorder() )
            {
            CATDialog		child = dialog.getContent();
            if ( child != null ) 
                iRenderer.render( iWriter, child, iPosition );
            return;
            }

        CATTheme		theme =  CATHTMLTheme.getTheme(
            dialog);
        
        CATSkin		skin = theme.getSkin("WebPartFrame.Border");

        // A 1 by 1 blank.gif image written into edge cells whose look comes only from their
        // background.
        string	blank = "<img src=\"" + iRenderer.getIconURI( "blank.gif" )
            + "\" width=\"1\" height=\"1\" border=\"0\">";
        
        CATRect	margins = skin.getMargins();
        CATSize	headerSize = getHeaderSize( iDialog );
        // The header row is at least as tall as the skin's top margin. Example: top margin 12 with
        // a title image 20 high gives 20; a title 8 high gives 12.
        headerSize.h = Math.max(margins.y, headerSize.h);

        iWriter.write( "<table cellpadding=0" );
        if ( CATHTMLUtilities.isHtmlDebugMode( iDialog ) )
            {
            iWriter.write( " cellspacing=2" );
            CATHTMLUtilities.writeDebugTableBorderTags( iRenderer, iWriter, iDialog );
            }
        else
            iWriter.write( " cellspacing=0" );

        // With a loose constraint the table stretches to 100% in each justified direction; with a
        // fixed position, pixel sizes are written into cells and the writer is told to reload on
        // resize.
        if ( CATPosition.isLooseConstr( iPosition ) ) 
            {
            if ( CATPosition.isHJust( iPosition ) )
                iWriter.write( " width='100%'" );
            if ( CATPosition.isVJust( iPosition ) )
                iWriter.write( " height='100%'" );
            }
        else
            iWriter.setReloadOnResize();
        
        iWriter.writeln( ">" );

        iWriter.write( "<tr>" );

        // Content width is the position width less the left and right margins. Example: width 300
        // with margins 6 and 8 leaves 286.
        int	spaceWidth = iPosition.w - margins.x - margins.w;

        if ( margins.x > 0 )
            {
            // Left corner cell, as wide as the left margin and as tall as the header row, holding
            // a drawn image of left margin by top margin with part code LT.
            iWriter.write( 
                "<td nowrap align=right valign=bottom width="
                + margins.x);
            
            iWriter.write(" height="+headerSize.h);
            iWriter.write( "><img class=JdgDynImg src='" );
            iWriter.write(this.getURI(iDialog,margins.x,
                margins.y, "LT"
                ));
            iWriter.write("'></td>" );
            }

        iWriter.write( "<td nowrap"	);
        iWriter.write( " class=JdgTopWPF");
            
        iWriter.write(" height="+headerSize.h);
        iWriter.write( " background='" );
        // The top edge is a 10-pixel-wide strip of top-margin height set as cell background, so
        // the browser repeats it across the header width.
        iWriter.write(this.getURI(iDialog,10,
            margins.y, "T"));

        iWriter.write( "'>" );

        string	title = dialog.getTitle();
        string	style = dialog.getStyle();

        // A title image is written when the title is non-empty or a style is set; it is named WPF@
        // plus the rendered name and sized by the overlay generator.
        if ( (title != null && StringImpl.length(title) > 0) || style != null )
            {
            CATSize imagesize =
                _ig.getImageSize( iDialog, "Title", style, title );

            iWriter.write( "<img class=JdgDynImg" );
            iWriter.write( " name='WPF@" + iRenderer.getName(iDialog) + "'" );
            iWriter.write( " src='" ) ;
            iWriter.write( _ig.getImageURI(iDialog, 
                imagesize, "Title", style, title ) );
            iWriter.write( "'>" ) ;
            }

        iWriter.writeln( "</td>" );

        if ( margins.w > 0 )
            {
            iWriter.write( 
                "<td nowrap align=left valign=bottom width="
                + margins.w);
            iWriter.write(" height="+margins.y);

            iWriter.write( "><img class=JdgDynImg src='" );
            iWriter.write(this.getURI( iDialog, margins.w,
                margins.y, "TR"));
            iWriter.write("'></td>" );
            }

        iWriter.writeln( "</tr>" );
        iWriter.write( "<tr>" );

        spaceWidth = iPosition.w - margins.x - margins.w;
        // Content height removes the header row and the bottom margin. Example: height 200, header
        // 20 and bottom margin 6 leave 174.
        int	spaceHeight = iPosition.h - headerSize.h - margins.h;

        if ( margins.x > 0 )
            {
            iWriter.write(
                "<td nowrap align=right width=" + margins.x);
            iWriter.write( " background='" );
            iWriter.write(this.getURI(iDialog,margins.x, 10, "L"));
            iWriter.write( "'>" );
            iWriter.write( blank );
            iWriter.writeln( "</td>" );
            }

        // simplifyChild gets the content and a constraint sized to the content area. The dialog it
        // returns, with its justification, is what gets rendered below, not the raw content; a
        // null result leaves the cell empty.
        CATHTMLUtilities.DialogAndConstr	childAndC = 
            CATHTMLUtilities.simplifyChild(
                dialog.getContent(), 
                new GC(0, 0, spaceWidth, spaceHeight, 0, 3));

        iWriter.write( "<td class=WebPartFrameContent" );

        // Same stretch rule as the table: percentages for a loose constraint, otherwise the exact
        // content width and height in pixels.
        if ( CATPosition.isLooseConstr( iPosition ) )
            {
            if ( CATPosition.isHJust( iPosition ) )
                iWriter.write( " width='100%'" );
            if ( CATPosition.isVJust( iPosition ) )
                iWriter.write( " height='100%'" );
            }
        else
            {
            iWriter.write( " width="+StringImpl.valueOf(spaceWidth));
            iWriter.write( " height="+StringImpl.valueOf(spaceHeight));
            }

        iWriter.write( " valign=top" );
        iWriter.write( ">" );

        if ( childAndC != null )
           iRenderer.render( iWriter, childAndC._dialog,
               new CATPosition(0, 0, spaceWidth, spaceHeight, childAndC._gc._justify));

        iWriter.writeln( "</td>" );


        if ( margins.w > 0 )
            {
            iWriter.write(
                "<td nowrap align=left width=" + margins.w);
            iWriter.write( " background='" );
            iWriter.write(this.getURI(iDialog,margins.w, 10, "R"));
            iWriter.write( "'>" );
            iWriter.write( blank );
            iWriter.writeln( "</td>" );
            }

        iWriter.writeln( "</tr>" );

        // The bottom row is written only when the skin has a bottom margin; its cells mirror the
        // top row with parts BL, B and BR.
        if ( margins.h > 0 )
            {
            iWriter.write( "<tr>" );

            if ( margins.x > 0 )
                {
                iWriter.write( 
                    "<td nowrap align=right valign=top width="
                    + margins.x);
                iWriter.write(" height="+margins.h);
                iWriter.write( "><img class=JdgDynImg src='" );
                iWriter.write(this.getURI( iDialog, margins.x,
                    margins.h, "BL"));
                iWriter.writeln("' border=0></td>" );
                }

            iWriter.write( 
                "<td nowrap valign=top height="+margins.h);
            iWriter.write( " background='" );
            iWriter.write(this.getURI( iDialog, 10,
                margins.h, "B"));
            
            iWriter.write( "'>" );
            iWriter.write( blank );
            iWriter.writeln( "</td>" );

            if ( margins.w > 0 )
                {
                iWriter.write(
                    "<td nowrap align=right valign=top width="
                    + margins.w);
                iWriter.write(" height="+margins.h);
                iWriter.write( "><img class=JdgDynImg src='" );
                iWriter.write(this.getURI( iDialog, margins.w,
                    margins.h, "BR"));
                iWriter.writeln( "'></td>" );
                }

            iWriter.writeln( "</tr>" );
            }
            iWriter.writeln( "</table>" );
        }

        override public void translateMessage( 
            CATNotificationList  iNotifications,
            CATDialog            iDialog,
            string               iMessage, 
            string               iMessageEx)
            {
            }

        /**
         * <p> Calcule la taille preferee du composant. </p>
         *
         * @return La taille prefere du composant. 
         */
        override public CATSize computeSize( CATDialog iDialog ) 
            {
            // A hidden frame takes no space.
            if ( !iDialog.getVisibility() )
                return new CATSize(0, 0);

            CATWebPartFrame 	dialog = (CATWebPartFrame)iDialog;
            CATDialog	child = dialog.getContent();

            // When content exists, its size is taken from the first element of the children
            // enumeration.
            CATSize	sizeContent = (child!=null)?
                getSize((CATDialog)dialog.getChildren().nextElement()) : 
            new CATSize(0, 0);	

            if ( !dialog.getBorder() )
                return sizeContent;

            CATTheme		theme =  CATHTMLTheme.getTheme(iDialog);
            CATSkin		skin = theme.getSkin("WebPartFrame.Border");

            CATRect	margins = skin.getMargins();
            CATSize	headerSize = getHeaderSize( iDialog );

            // Width is the wider of header and content plus both side margins. Height is the
            // header row (at least the top margin) plus content plus the bottom margin. Example:
            // header 120x20, content 100x80, margins left 6, top 12, right 8, bottom 6 give 134 by
            // 106.
            int width = Math.max(headerSize.w, sizeContent.w) 
                + margins.x + margins.w;
            int height = Math.max(headerSize.h, margins.y) + 
                sizeContent.h + margins.h;

            return new CATSize(width, height);
            }

        public virtual CATSize getHeaderSize(
            CATDialog iDialog)
            {
            CATWebPartFrame	dialog = 
                (CATWebPartFrame)iDialog;

            string	title = dialog.getTitle();
            string	style = dialog.getStyle();

            // The header size is whatever the overlay generator reports for the Title image with
            // the frame's style and title; render and computeSize both depend on it.
            return _ig.getImageSize(
                iDialog, "Title", style, title );
            }

      virtual public void drawImage(
          CATTheme		iTheme,
          CATIGraphicContext	iGC,
          CATSize			iSize,
          string[]		iArgs )

        {
          CATSkin		skin
              = iTheme.getSkin("WebPartFrame.Border");

          // Each drawn image is first filled with the theme background, then one slice of the skin
          // is painted over it.
          CATIColor   backColor = iTheme.getColor("Background"); 
          iGC.fillRect(backColor, 0, 0,
              iSize.w, iSize.h);

          CATRect	margins = skin.getMargins();
          CATSize	titleSize = skin.getPreferredSize();


          // iArgs[0] is the part code render placed in the URI. Corners paint the skin at its
          // preferred size, anchored to the matching corner. Edges paint a stretched skin shifted
          // by the margins, so only its straight middle falls inside the image. Example for T: the
          // skin starts at x minus the left margin, spans image width plus preferred width, with
          // its top at image height minus top margin, which is 0 when the image is exactly the
          // margin high. Any other code leaves only the background.
          if ( StringImpl.equals(iArgs[0], "LT") )
              skin.paint( iGC, 0, 0, 
                  titleSize.w, titleSize.h);

          else if ( StringImpl.equals(iArgs[0], "TR") )
              skin.paint( iGC, iSize.w - titleSize.w, 0,
                  titleSize.w, titleSize.h);
    
          else if ( StringImpl.equals(iArgs[0], "BL") )
              skin.paint( iGC, 0, iSize.h - titleSize.h, 
                  titleSize.w, titleSize.h);
                   
          else if ( StringImpl.equals(iArgs[0], "BR") )
              skin.paint( iGC, iSize.w - titleSize.w, 
                  iSize.h - titleSize.h,
                  titleSize.w, titleSize.h );
                   
          else if ( StringImpl.equals( iArgs[0], "T") )
              skin.paint( iGC, -margins.x, 
                  iSize.h - margins.y, iSize.w + titleSize.w, 
                  titleSize.h);

          else if ( StringImpl.equals( iArgs[0], "B") )
              skin.paint( iGC, -margins.x, 
                  iSize.h - titleSize.h, 
                  iSize.w + titleSize.w, titleSize.h);

          else if ( StringImpl.equals( iArgs[0], "L") )
              skin.paint( iGC, iSize.w - margins.x, -margins.y, 
                  titleSize.w, iSize.h + titleSize.h);

          else if ( StringImpl.equals( iArgs[0], "R") )
              skin.paint( iGC, 
                  iSize.w - titleSize.w, -margins.y,
                  titleSize.w, iSize.h + titleSize.h );
        }
    
        public virtual CATSize getImageSize(
            CATTheme	iTheme, 
            string[] 	iArgs)
            {
            return null;
            }
    
        public virtual string getName()
            {
            // Name this generator reports; the same string prefixes the title image name in
            // render.
            return "WPF";
            }

        public CATWebPartFrame_html()
            {
            // _ig is set here and is used by render and getHeaderSize; the instance is registered
            // with CATDrawServlet, the same servlet getURI asks for image URIs.
            _ig = CATOverlayImageGenerator.get("WebPartFrame");
            CATDrawServlet.register(this);
            }

        //-------------------------------------------------------
        //	HTML Rendering stuff
        //-------------------------------------------------------

        private string getURI( 
            CATDialog		iDialog, 
            int 	        w,
            int	        h,
            string	iName)
            {
            // Passes this instance, the size and a one-element argument array holding the part
            // code to CATDrawServlet; drawImage reads that code from iArgs[0].
            return CATDrawServlet.getImageURI(
                iDialog, this, 
                new CATSize(w, h),
                new string[]{iName});
            }

        private string getURI( 
            CATDialog		iDialog, 
            int 	        w,
            int	        h,
            string	iName1,
            string	iName2)
            {
            // Two-argument variant of the overload above; render only calls the one-name form.
            return CATDrawServlet.getImageURI(
                iDialog, this, 
                new CATSize(w, h),
                new string[]{iName1,iName2});
            }

        /// <summary>
        /// Overlay generator for the WebPartFrame title, set once in the constructor.
        /// </summary>
        CATOverlayImageGenerator _ig;
        }

}
