/*
 * Produces an HTML anchor for a web link and estimates its display size from theme metrics. render
 * writes the optional target, the name, the href and the optional tooltip. It then writes either a
 * title, or just the image when there is no title. The title is prefixed by the link image,
 * suffixed by a globe icon when enabled and wrapped in a heading tag when the level is positive.
 * computeSize follows the same layout: text width plus globe spacing plus image width, and the
 * tallest of those heights.
 */
using java.io;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog.theme;

namespace com.quavanex.catjdialog.catjdghtml
{
  /**
   * <p> Renderer html du composant <code> CATWebLink </code>. </p>
   *
   * <p> @see com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer </p>
   */
  public class CATWebLink_html : CATHTMLWidgetRenderer 
  {
    /// <summary>
    /// Horizontal space in pixels around each inline image, written as the hspace attribute.
    /// </summary>
    private const int HSPACE = 4;

     override public void render(CATHTMLRenderer	  iRenderer,
                                CATHTMLDocumentWriter iDocumentWriter,
                                CATDialog             iDialog,
                                CATRect               iPosition ) //throws IOException
    {
      CATWebLink 	_CATWebLink = (CATWebLink)iDialog;

      string	name = iRenderer.getName (iDialog);
      string 	title;

      iDocumentWriter.write( "<a class=Link" );
      if ( _CATWebLink.getTarget() != null ) 
      	{
      	iDocumentWriter.write( " target='" );
      	iDocumentWriter.write( CATHTMLUtilities.encodeAsHTML (_CATWebLink.getTarget(), false) );
      	iDocumentWriter.write( "'" );
        }
      iDocumentWriter.write( " name='" );
      iDocumentWriter.write( name );
      iDocumentWriter.write( "'" );
      iDocumentWriter.write( " href='" );
      iDocumentWriter.write( CATHTMLUtilities.encodeAsHTML (_CATWebLink.getURL(), false) );
      iDocumentWriter.write( "'" );

      
      // The tooltip fragment is built once and reused on the anchor and on both inline images, so
      // each shows the same text; it stays empty when no tooltip is set.
      string tooltip = "";
      if(_CATWebLink.getTooltip() != null)
          tooltip = " title='"+CATHTMLUtilities.encodeAsHTML (_CATWebLink.getTooltip (), false)+"'";
      
      if(_CATWebLink.getTooltip() != null)
          iDocumentWriter.write( tooltip );
      
      iDocumentWriter.write( ">" );

      string	image = null;
      // The link image gets its own name, LINKIMG@ followed by the anchor name.
      if ( _CATWebLink.hasImage() )
      	image = "<img border=0 " + tooltip + " src='" + iRenderer.getIconURI( _CATWebLink.getImage() ) +
        	"' name='LINKIMG@" + name + "' hspace=" + HSPACE + ">";

      if ( _CATWebLink.hasTitle() )
        {
	string 	globe = (CATHTMLUtilities.useIconOnLink())?
	                        "<img" + tooltip + " src='" + 
				iRenderer.getIconURI( "Globe.gif" ) + 
				"' hspace=" + HSPACE + ">" : ""; 
				
	title = CATHTMLUtilities.encodeAsHTML (_CATWebLink.getTitle(), false) + globe;
	if ( image != null )
	  title = image + title;
  	// Example: level 2 wraps the title in h2 tags; level 0 or below leaves it unwrapped.
  	if ( _CATWebLink.getLevel() > 0 )
  	  title = "<h" + _CATWebLink.getLevel() + ">" + title + "</h" + _CATWebLink.getLevel() + ">";
	iDocumentWriter.write( title ); 
        }

      else
        if ( image != null )
	  iDocumentWriter.write( image );

      iDocumentWriter.writeln( "</a>" );
    }

    override public void translateMessage(CATNotificationList iNotifications,
                                 CATDialog iDialog,
                                 string iMessage,
                                 string iMessageEx )
    {
    }//end of method translateMessage 

    /**
     * <p> Calcule la taille preferee du composant. </p>
     *
     * @return La taille preferredSize du composant. 
     */
    override public CATSize computeSize(CATDialog iDialog) 
    {
      CATTheme 		theme = CATHTMLTheme.getTheme( iDialog );
      CATWebLink 	_CATWebLink = (CATWebLink)iDialog;
      CATSize		sizeImg = new CATSize( 0, 0 );
      CATSize		size = new CATSize( 0, 0 );

      if ( _CATWebLink.hasImage() )
        sizeImg = CATHTMLTheme.getImageSize( _CATWebLink.getImage() );

      if ( _CATWebLink.hasTitle() )
        {
        CATIImage	globeImage;
        if ( CATHTMLUtilities.useIconOnLink() )
          {
          globeImage = theme.getImage( "Globe.gif" );
          if ( globeImage != null ) 
	    {
	    // The extra 8 pixels cover the globe's two hspace margins of HSPACE each.
	    size.w = globeImage.getWidth() + 8;
	    size.h = globeImage.getHeight();
	    }
          }
        // Keeps the globe's width and height, because size is overwritten by the text measurement
        // below.
        int	spaceWidth = size.w;
        int	imageHeight = size.h;
        
        int level = _CATWebLink.getLevel();
        
        string fontName = null;
        if(level <= 0){
          fontName = "Font";
        } else {
          // Example: level 3 measures with the Heading3.Font theme font, matching the h3 tag that
          // render writes.
          fontName = "Heading" + level + ".Font";
        }
        
        CATIFont font = theme.getFont( fontName);

        size = font.getStringDimension( _CATWebLink.getTitle() );
        size.w = size.w + spaceWidth;
        size.h = java.lang.Math.max( size.h, imageHeight );
        }

      // The link image sits beside the text: its width adds to the total, and its height counts
      // only when taller. With no title and no image the result is 0 by 0.
      size.w = size.w + sizeImg.w;
      size.h = java.lang.Math.max( size.h, sizeImg.h );

      return( size );
    }//end of method computeSize

  }//end of class CATWebLink_html
}//end of package com.quavanex.catjdialog.catjdghtml
