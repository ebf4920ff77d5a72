/*
 * Lays out a wizard as a three-row HTML table. The first row holds the title as a centred h1, the
 * second the wizard image beside the current page, the third the private button area,
 * right-aligned. The current page is the child named by getPosition; with no position, a
 * non-breaking space fills its cell. render and computeSize use the same measurements: a title row
 * 1.5 times the Heading1 font height, the image size and the button area's preferred size.
 */
using com.quavanex.catjdialog.theme;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using java.io;

namespace com.quavanex.catjdialog.catjdghtml
{
    /**
     * <p> Renderer html du composant <code> CATWizard </code>. </p>
     *
     * <p> @see com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer </p>
     */
    public class CATWizard_html : CATHTMLWidgetRenderer
    {
        override public void translateMessage ( 
            CATNotificationList  iNotifications,
            CATDialog            iDialog,
            string               iMessage,
            string               iMessageEx 
            )
            {
            }

        override public void render(	CATHTMLRenderer	 	iRenderer, 
            CATHTMLDocumentWriter 	iDocumentWriter, 
            CATDialog		iDialog,
            CATRect		iPosition) //throws IOException
        {
            CATWizard			dialog = (CATWizard)iDialog;

            string 			position = dialog.getPosition();

            CATTheme			theme = CATHTMLTheme.getTheme( iDialog );
            CATIFont			font = theme.getFont( "Heading1.Font" );
            CATSize			titleSize = font.getStringDimension( dialog.getTitle() );
            // Example: a 20-pixel Heading1 line gives a title row of 30; 15 gives floor(22.5) =
            // 22.
            titleSize.h = (int) java.lang.Math.floor( 1.5 * titleSize.h );

            CATSize			imageSize = CATHTMLTheme.getImageSize( dialog.getImage() );
            CATSize			areaSize = this.getSize( iDialog.getChild( "PrivateButtonArea" ) );

            // Outer allowance: 4 pixels off the width and 8 off the height.
            int			width = iPosition.w - 4;
            int			height = iPosition.h - 8;

            // The page area loses the image width plus 12 pixels horizontally, and the title row,
            // the button area and 20 pixels vertically. Example: position 400x300, image 100 wide,
            // title 30, buttons 40 high give childW 284 and childH 202.
            int			childW = width - imageSize.w - 4 - 8;
            int			childH = height - titleSize.h - areaSize.h - 20;

            // First row : title

            if ( CATPosition.isLooseConstr( iPosition ) ) 
            {
                // A loose constraint stretches the table to 100%; otherwise cells get pixel sizes
                // and the writer reloads the page on resize.
                iDocumentWriter.writeln( "<table class=Wizard border=0 cellspacing=2 cellpadding=0 " +
                    "width='100%' height='100%'>" );
                iDocumentWriter.writeln( "<tr>" );
                iDocumentWriter.write( "<td colspan=2 nowrap align=center valign=top>" );
            }
            else 
            {
                iDocumentWriter.writeln( "<table class=Wizard border=0 cellspacing=2 cellpadding=0>" );
                iDocumentWriter.writeln( "<tr>" );
                iDocumentWriter.setReloadOnResize();
                iDocumentWriter.write( "<td colspan=2 width=\"" + (width - 4) + "\" height=\"" + titleSize.h +
                    "\" nowrap align=center valign=top>" );
            }
            iDocumentWriter.write( "<h1>" + CATHTMLUtilities.encodeAsHTML( dialog.getTitle(), false ) + "</h1>" );
            iDocumentWriter.writeln( "</td>" );
            iDocumentWriter.writeln( "</tr>" );

            // Second row : image and child area

            iDocumentWriter.writeln( "<tr>" );
            if ( CATPosition.isLooseConstr( iPosition ) ) 
                iDocumentWriter.write( "<td nowrap align=left valign=top bcolor=gold>" );
            else 
                iDocumentWriter.write( "<td width=\"" + imageSize.w + "\" height=\"" + childH +
                "\" nowrap align=left valign=top bcolor=gold>" );
            iDocumentWriter.write( "<img border=0 src=\"" + iRenderer.getIconURI( dialog.getImage() ) + "\">" );
            iDocumentWriter.writeln( "</td>" );
            if ( CATPosition.isLooseConstr( iPosition ) ) 
                iDocumentWriter.write( "<td class=Wizard width='100%' height='100%' nowrap align=left valign=top>" );
            else 
                iDocumentWriter.write( "<td class=Wizard width=\"" + childW + "\" height=\"" + childH +
                "\" nowrap align=left valign=top>" );
            // The page is rendered into a childW by childH rectangle at the origin; a null
            // position leaves only a space in the cell.
            if ( position == null )
                iDocumentWriter.writeln( "&nbsp;" );
            else 
                iRenderer.render( iDocumentWriter, dialog.getChild( position ), new CATRect(0,0,childW, childH) );
            iDocumentWriter.writeln( "</td>" );
            iDocumentWriter.writeln( "</tr>" );

            // Third row : area (with buttons and so on)

            iDocumentWriter.writeln( "<tr>" );
            if ( CATPosition.isLooseConstr( iPosition ) ) 
                iDocumentWriter.write( "<td colspan=2 nowrap align=right valign=middle>" );
            else
                iDocumentWriter.write( "<td colspan=2 width=\"" + (width - 4) + "\" height=\"" + areaSize.h +
                "\" nowrap align=right valign=middle>" );
            // The button area is rendered at its own preferred size, whatever width the row has.
            iRenderer.render( iDocumentWriter, dialog.getChild( "PrivateButtonArea" ), new CATRect(0,0,areaSize.w, areaSize.h) );
            iDocumentWriter.writeln( "</td>" );
            iDocumentWriter.writeln( "</tr>" );

            // End
            iDocumentWriter.writeln( "</table>" );
        }

        override public CATSize computeSize( CATDialog iDialog ) 
        {
            CATWizard			dialog = (CATWizard)iDialog;

            string 			position = dialog.getPosition();

            CATTheme			theme = CATHTMLTheme.getTheme( iDialog );
            CATIFont			font = theme.getFont( "Heading1.Font" );
            CATSize			titleSize = font.getStringDimension( dialog.getTitle() );
            titleSize.h = (int) java.lang.Math.floor( 1.5 * titleSize.h );

            CATSize			imageSize = CATHTMLTheme.getImageSize( dialog.getImage() );
            CATSize			childSize =  (position != null)? 
                this.getSize( dialog.getChild( position ) ) : new CATSize( 0, 0 );

            CATSize			areaSize = this.getSize( dialog.getChild( "PrivateButtonArea" ) );

            // Width is the largest of title plus 12, image plus page plus 16, and button area plus
            // 4. Example: title 200, image 100, page 250, buttons 300 give max(212, 366, 304) =
            // 366.
            int				width = titleSize.w + 4 + 2 * 4;
            width = java.lang.Math.max( width, imageSize.w + childSize.w + 4 + 4 + 8 );
            width = java.lang.Math.max( width, areaSize.w + 4 );

            // Height stacks the title row, the taller of image and page, the button area and 20
            // pixels. Example: 30 + max(200, 180) + 40 + 20 = 290.
            int				height = titleSize.h;
            height += java.lang.Math.max( imageSize.h, childSize.h );
            height += areaSize.h;
            height += 20;

            return( new CATSize( width, height ) );
        }
    }
}
