/*
 * Builds themed images for overlay buttons and keeps one generator per theme group in a shared
 * static table. Callers ask either for a natural size or for an image URI. The URI overloads pack
 * mode, icon, label, offsets, full size and an optional text position into a string array for
 * CATDrawServlet. drawImage and getImageSize read their arguments in that same order. Both take
 * the skin, font and color from the key group.mode, so the size measured here matches the layout
 * that is drawn.
 */
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using java.lang;
using java.util;

namespace com.quavanex.catjdialog.catjdghtml
{
    /// <summary>
    /// CATDrawServlet provider of overlay button images for the HTML renderer.
    /// </summary>
    public class CATOverlayImageGenerator : CATIImageGenerator
    {

   
      //--------------------------------------------------------------

      /// <summary>
      /// Get the image generator for a given theme group.
      /// </summary>
      public static  CATOverlayImageGenerator get  (string iThemeGroup )
      {
        // The lock makes lookup and insertion one step, so concurrent callers asking for the same
        // group get one instance and the constructor runs once per group.
        lock( _generators )
        {
          CATOverlayImageGenerator res = (CATOverlayImageGenerator)_generators.get(iThemeGroup);
          if (res == null)
          {
            res = new CATOverlayImageGenerator(iThemeGroup);
            _generators.put(iThemeGroup, res);
          }
          return res;    
        }
      }
      
      //--------------------------------------------------------------
 
      private CATOverlayImageGenerator(string iThemeGroup )
      {
        _group = iThemeGroup;
        // Registration happens here, so every instance that get creates is handed to
        // CATDrawServlet; later calls for the same group reuse the stored instance and do not
        // register again.
        CATDrawServlet.register(this);
      }

      //--------------------------------------------------------------
      /// <summary>
      /// Get the natural size (in pixel) of the image.
      /// </summary>
      public CATSize    getImageSize     (CATDialog iDialog, string iMode, string iIcon, string iLabel) 
      {
        // Packs the three arguments in the order getImageSize(CATTheme, string[]) reads them; with
        // no fourth entry the text position defaults to 'R'.
        return this.getImageSize(CATHTMLTheme.getTheme(iDialog), new string[] {iMode, iIcon, iLabel});
      }
      //--------------------------------------------------------------
      /// <summary>
      /// Get the natural size (in pixel) of the image.
      /// </summary>
      public CATSize    getImageSize     (CATDialog iDialog, string iMode, string iIcon, string iLabel, char iTextPos) 
      {
        // The text position goes at index 3 as a one-character string, where getImageSize reads
        // its first character.
        return this.getImageSize(CATHTMLTheme.getTheme(iDialog), new string[] {iMode, iIcon, iLabel, iTextPos.ToString()});
      }
      //--------------------------------------------------------------
      /// <summary>
      /// Get a URI (relative for example) to the image.
      /// </summary>
      public string     getImageURI      (CATDialog iDialog, CATSize iSize, string iMode, string iIcon, string iLabel) 
      {
        // Requests the whole image: the offsets are 0,0 and the full size equals iSize, so the
        // skin is painted exactly over the requested area.
        return CATDrawServlet.getImageURI(iDialog, this, iSize, new string[] {iMode, iIcon, iLabel, "0", "0", iSize.w.ToString(), iSize.h.ToString()});
      }
      //--------------------------------------------------------------
      /// <summary>
      /// Get a URI (relative for example) to the image.
      /// </summary>
      public string     getImageURI      (
        CATDialog     iDialog
      , CATSize       iSize
      , string        iMode
      , string        iIcon
      , string        iLabel
      , int           iOffX
      , int           iOffY
      , CATSize       iFullSize
      ) 
      {
        // Offsets and full size describe a window into a larger button: drawImage paints the skin
        // at (-offX,-offY) with the full size, so the iSize area starts at that offset inside it.
        return CATDrawServlet.getImageURI(iDialog, this, iSize, new string[] {iMode, iIcon, iLabel, iOffX.ToString(), iOffY.ToString(), iFullSize.w.ToString(), iFullSize.h.ToString()});
      }
      //--------------------------------------------------------------
      /// <summary>
      /// Get a URI (relative for example) to the image.
      /// </summary>
      public string     getImageURI      (
        CATDialog     iDialog
      , CATSize       iSize
      , string        iMode
      , string        iIcon
      , string        iLabel
      , int           iOffX
      , int           iOffY
      , CATSize       iFullSize
      , char          iTextPosition
      ) 
      {
        // The eighth entry sets where the label sits relative to the icon; drawImage uses only its
        // first character.
        return CATDrawServlet.getImageURI(iDialog, this, iSize, new string[] {iMode, iIcon, iLabel, iOffX.ToString(), iOffY.ToString(), iFullSize.w.ToString(), iFullSize.h.ToString(), iTextPosition.ToString()});
      }
      //-----------------------------------------------------------------
      /// <summary>
      /// Just to comply to the CATIImageGenerator interface. Draw the image in GC.
      /// </summary>
      public virtual void     drawImage    (CATTheme iTheme, CATIGraphicContext iGC, CATSize iSize, string[] iArgs)
      {
        // With fewer than seven entries the offsets or full size are absent and nothing is drawn;
        // a non-numeric entry at index 3 to 6 makes Integer.parseInt throw.
        if (iArgs.Length < 7)
          return;

        string mode   = iArgs[0];
        string icon   = iArgs[1];
        string label  = iArgs[2];
        int    offX   = Integer.parseInt(iArgs[3]);
        int    offY   = Integer.parseInt(iArgs[4]);
        CATSize any   = new CATSize(Integer.parseInt(iArgs[5]), Integer.parseInt(iArgs[6]) );

        // Only the first character counts; with no eighth entry the label goes to the right of the
        // icon.
        char   align  = iArgs.Length > 7 ? iArgs[7][0] : 'R';

        // Skin, font and color all come from one key; for example, group "G" with mode "M" reads
        // "G.M".
        CATSkin  skin = iTheme.getSkin(_group + "." +  mode);
        CATRect margin = skin.getMargins();

        CATIFont     font   = iTheme.getFont(_group + "." + mode);
        CATIColor    color  = iTheme.getColor(_group + "." + mode);

        // The skin is painted first, shifted by the negative offsets and at the full size, so the
        // icon and label land on top of it.
        skin.paint(iGC, -offX, -offY, any.w, any.h);

        CATIImage    img    = null;
        if (icon != null && icon.Length > 0)
          {
          img = iTheme.getImage(icon);
          // A theme filter named Overlay is preferred; CATMaskFilter is the fallback, so an icon
          // in this branch is always passed through a filter.
          CATIImageFilter filter = iTheme.getFilter("Overlay");
          if (filter == null)
            filter = new CATMaskFilter();
          img = CATImageFactory.getFilteredImage(img, filter);
          }
        CATSize      strsize= null;
        // The label counts only when the theme has a font for the key; without a font the button
        // shows the icon alone.
        if (label != null && label.Length > 0 && font != null)
            strsize = font.getStringDimension(label);

        // With neither an icon nor a measurable label, only the skin stays painted.
        if (img == null && strsize == null)
          return;

        if (img == null)
          {
          // Centers inside the area between the margins: width 100, text 40 and margins 5 and 5
          // give x = 5 + (100-40-10)/2 = 30.
          int x = margin.x + (iSize.w - strsize.w - margin.x - margin.w) / 2;
          int y = margin.y + (iSize.h - strsize.h - margin.y - margin.h) / 2;
          iGC.drawString(font, color, label, x, y);
          }
        else if(strsize == null)
          {
          int x = margin.x + (iSize.w - img.getWidth() - margin.x - margin.w) / 2;
          int y = margin.y + (iSize.h - img.getHeight() - margin.y - margin.h) / 2;
          iGC.drawImage(img, x, y, img.getWidth(),img.getHeight() );
          }
        else
          {
          // Any character other than R, L, B or T draws neither the icon nor the label when both
          // are present.
          switch (align)
            {
            case 'R':
              {
              // Free width is split into three equal gaps: before the icon, between icon and text,
              // and after the text. For width 100, text 40, icon 16 and margins 2 and 2: any_x =
              // (100-40-16-4)/3 = 12, the icon is at 14 and the text at 2+12+16+12 = 42.
              int any_x = (iSize.w - strsize.w - img.getWidth() - margin.x - margin.w) / 3;
              int img_y = margin.y + (iSize.h - img.getHeight() - margin.y - margin.h) / 2;
              iGC.drawImage(img, (margin.x + any_x),     img_y, img.getWidth(),img.getHeight() );
              int str_y = margin.y + (iSize.h - strsize.h - margin.y - margin.h) / 2;
              iGC.drawString(font, color, label, margin.x + any_x + img.getWidth() + any_x      , str_y);
              break;
              }

            // Mirror of 'R': the text comes first and the icon follows after the middle gap.
            case 'L':
              {
              int any_x = (iSize.w - strsize.w - img.getWidth() - margin.x - margin.w) / 3;
              int str_y = margin.y + (iSize.h - strsize.h - margin.y - margin.h) / 2;
              iGC.drawString(font, color, label, margin.x + any_x      , str_y);
              int img_y = margin.y + (iSize.h - img.getHeight() - margin.y - margin.h) / 2;
              iGC.drawImage(img, (margin.x + any_x + strsize.w + any_x),     img_y, img.getWidth(),img.getHeight() );
              break;
              }

            // Vertical form: the free height is split into three gaps, the icon sits above the
            // label, and each is centered horizontally.
            case 'B':
              {
              int any_y = (iSize.h - strsize.h - img.getHeight() - margin.y - margin.h) / 3;
              int img_x = margin.x + (iSize.w - img.getWidth() - margin.x - margin.w) / 2;
              iGC.drawImage(img, img_x,     (margin.y + any_y), img.getWidth(),img.getHeight() );
              int str_x = margin.x + (iSize.w - strsize.w - margin.x - margin.w) / 2;
              iGC.drawString(font, color, label, str_x,      margin.y + any_y + img.getHeight()+any_y);
              break;
              }

            // Label above the icon, using the same three-gap split of the free height.
            case 'T':
              {
              int any_y = (iSize.h - strsize.h - img.getHeight() - margin.y - margin.h) / 3;
              int str_x = margin.x + (iSize.w - strsize.w - margin.x - margin.w) / 2;
              iGC.drawString(font, color, label, str_x,      margin.y + any_y);
              int img_x = margin.x + (iSize.w - img.getWidth() - margin.x - margin.w) / 2;
              iGC.drawImage(img, img_x,     (margin.y + any_y+strsize.h+any_y), img.getWidth(),img.getHeight() );
              break;
              }
            }
          }
      }
      //-----------------------------------------------------------------
      /// <summary>
      /// Just to comply to the CATIImageGenerator interface. Compute the natural size of the image.
      /// </summary>
    
      public virtual CATSize        getImageSize (CATTheme iTheme, string[] iArgs)
      {
        // With fewer than three entries it returns 0 by 0 without consulting the skin or its
        // preferred size.
        if (iArgs.Length < 3)
          return new CATSize(0,0);

        string mode   = iArgs[0];
        string icon   = iArgs[1];
        string label  = iArgs[2];
        char   align  = iArgs.Length > 3 ? iArgs[3][0] : 'R';


        CATSkin  skin  = iTheme.getSkin(_group + "." +  mode);

        CATSize size = new CATSize(0,0);
        CATRect margin = skin.getMargins();

        CATIImage img    = null;
        if (icon != null && icon.Length > 0)
          {
          img = iTheme.getImage(icon);
          // An icon the theme cannot find adds nothing to the size.
          if (img != null)
            {
            size.w = img.getWidth();
            size.h = img.getHeight();
            }
          }

        CATSize strsize = null;
        if (label != null && label.Length > 0)
          {
          CATIFont font   = iTheme.getFont(_group + "." + mode);
          if (font != null)
            {
            strsize = font.getStringDimension(label);
            // 'R' and 'L' add the widths and keep the larger height; any other character stacks
            // them. For example, icon 16x16 and text 40x12 give 56x16 side by side and 40x28
            // stacked.
            if (align == 'R' || align == 'L')
              {
              size.w += strsize.w;
              size.h  = Math.max(size.h, strsize.h);
              }
            else
              {
              size.h += strsize.h;
              size.w  = Math.max(size.w, strsize.w);
              }
            }
          }

        // Margins are added after the content, so they surround both the icon and the label.
        size.w += (margin.x + margin.w);
        size.h += (margin.y + margin.h);

        // The skin's preferred size acts as a floor: content of 60x20 with a preferred size of
        // 80x24 yields 80x24.
        CATSize ps = skin.getPreferredSize();
        size.w = Math.max(size.w, ps.w);
        size.h = Math.max(size.h, ps.h);
        return size;
      }
      //-----------------------------------------------------------------
      /// <summary>
      /// Just to comply to the CATIImageGenerator interface.
      /// </summary>

      public virtual string getName() 
      {
        // The fixed prefix plus the group gives each group's generator a distinct name.
        return "OI" + _group;
      }
      //-----------------------------------------------------------------

    
      // the theme group handled by this generator
      private string  _group;
      // the hastable mapping theman group to instance
      private static  Hashtable _generators = new Hashtable();
    }
}
