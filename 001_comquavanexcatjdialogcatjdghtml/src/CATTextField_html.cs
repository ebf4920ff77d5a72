/*
 * Renders a text field as an HTML input, or as a textarea when it has more than one row, and
 * writes the posted text back into the field through translateMessage. When the field has an
 * expected format, render narrows the control by statusIconWidth and places a status LED image
 * beside it. It also writes the icon URLs once per document through writeFormatInitScript, fills
 * the initial value from an onLoad call instead of a value attribute, and runs postCheckFormat on
 * each key release. computeSize estimates the pixel size from the field's column and row counts
 * and adds the same icon width, so the layout reserves the room render takes off. getDefaultButton
 * lets Return in a single-line field trigger the nearest ancestor's default button.
 */
using System;

namespace com.quavanex.catjdialog.catjdghtml {


public class CATTextField_html : CATHTMLWidgetRenderer
{
    // Nombre de pixels a rajouter en largeur dues a l'icone d'etat
    private int statusIconWidth;

    public CATTextField_html()
    {
      statusIconWidth = 15;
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
    public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
    {
        CATTextField_html aThis = this;
        // isMSIE is true for browser type 2 below version 6.0; then a disabled field is shown as
        // gray text, and tooltips and width styles are left out of inputs and textareas.
        bool isMSIE = ((iRenderer.getBrowser().getType() == 2) && (iRenderer.getBrowser().getVersion() < 6.0f));

        CATTextField field = (CATTextField) iDialog;

        //Attache le champ a son container
        iRenderer.getFrame().refreshOn(field, CATPrivate._refreshText);

        //Nom du champ
        String name = iRenderer.getName(iDialog);

        // Formats
        String format = null;

        // The expected format is encoded as a JavaScript string because it is inserted into script
        // calls inside event handlers; a null format switches off all format handling below.
        if (field.getExpectedFormat() != null)
            format = com.quavanex.catjsystem.CATUtilities.encodeToJsString(field.getExpectedFormat());

        int width = iPosition.w;

        // When stretching horizontally under a loose constraint, the field still keeps at least
        // the width computeSize gives.
        if (CATPosition.isLooseConstr(iPosition) && CATPosition.isHJust(iPosition))
            CATHTMLUtilities.renderMinWidth(iDocumentWriter,
                                            computeSize(field).w);

        if (format != null) {
            // For example, a 200-pixel position leaves 185 pixels for the control beside the
            // 15-pixel icon.
            width -= statusIconWidth;

            aThis.writeFormatInitScript(iDocumentWriter,
                                        iDialog.getSession(),
                                        iRenderer);

            // The current text is escaped for a double-quoted JavaScript literal and passed to
            // fillFormattedField at page load, because formatted inputs get no value attribute.
            String prevVal = privateEncodeToJsString(field.getText());

            String strCall = ("fillFormattedField(\""
                              + iDocumentWriter.getFormName()
                              + "\", \""
                              + name
                              + "\", \""
                              + prevVal
                              + "\", \""
                              + format
                              + "\");");

            iDocumentWriter.addBodyEventHandler("onLoad", strCall);

            // Under a loose constraint the control and its icon are wrapped in a one-row table so
            // the icon sits in a second cell; the cells are closed after the icon is written.
            if (CATPosition.isLooseConstr(iPosition)) {
               iDocumentWriter.write("<table BORDER=0 CELLPADDING=0 CELLSPACING=0>");
               iDocumentWriter.write("<tr><td");
               
               if (CATPosition.isHJust(iPosition))
                  iDocumentWriter.write(" width='100%'");

               iDocumentWriter.write(">");
            }                  
        }          

        // A disabled field here gets no form control: its HTML-encoded text is shown in gray
        // inside a bordered table of the computed width, so nothing is posted for it.
        if (isMSIE && !field.getEnable()) {

            iDocumentWriter.write("<table border width=\" ");
            iDocumentWriter.write(com.ms.vjsharp.lang.StringImpl.valueOf(width));
            iDocumentWriter.write("\" <tr> <td> <font color=\"gray\">");
            iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(field.getText(), false));
            iDocumentWriter.write("</font> </td> </tr> </table>");
        
        } else if (field.getHeight() == 1) {
            iDocumentWriter.write("<input");
            iDocumentWriter.write(" class='textfield'");
            iDocumentWriter.write(" name=" + name);
            // maxlength comes from the field's maximum length, and size is its column count.
            iDocumentWriter.write(" maxlength=" + field.getMaxLength());
            iDocumentWriter.write(" size=" + field.getWidth());
            if(!isMSIE && field.getTooltip() != null){                
                iDocumentWriter.write(" title=\"");
                iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(field.getTooltip(), false));
                iDocumentWriter.write("\"");
            }

            // The width style is 100% when loose and horizontally justified, otherwise the
            // computed pixel width, which already excludes the icon.
            if(!isMSIE) {
               if (CATPosition.isLooseConstr(iPosition)) {
                  if (CATPosition.isHJust(iPosition))
                     iDocumentWriter.write(" style='width: 100%;'");
                  else
                     iDocumentWriter.write(" style='width:" + width + ";'");
               } else {
                  iDocumentWriter.write(" style='width:" + width + ";'");
               }          
            } 

            if (field.getPassword())
                iDocumentWriter.write(" type=password");

            // Si on edite un champ-date le bouton "OK" devient le bouton
            // par defaut (ceci dans la mesure ou le XML contient un bloc fournissant
            // la fenetre: defaulButton)

            CATButton defaultButton = getDefaultButton(field);

            // Return activates the default button found among the ancestors, if there is one.
            if (defaultButton != null)
                iDocumentWriter.write(" onKeyDown=\"return activateButtonOnReturn(event, '"
                                      + iRenderer.getName(defaultButton)
                                      + "', '"
                                      + iDocumentWriter.getFormName()
                                      + "');\"");

            if (!field.getEnable())
                iDocumentWriter.write(" disabled");

            // Unformatted fields carry their text in the value attribute with double quotes
            // escaped by encodeText; formatted ones check the format on each key release instead.
            if (format == null)
                iDocumentWriter.write(" value=\"" + encodeText(field.getText()) + "\"");
            else
                iDocumentWriter.write(" onKeyUp=\"postCheckFormat(event, this, '"
                                      + format
                                      + "');\"");

            iDocumentWriter.writeln(">");
        } else {
            // Multi-line fields take cols and rows from the field's width and height; the text is
            // HTML-encoded as the element body unless a format is set.
            iDocumentWriter.write("<textarea");
            iDocumentWriter.write(" class='textfield'");
            iDocumentWriter.write(" name=" + name);
            iDocumentWriter.write(" cols=" + field.getWidth());
            iDocumentWriter.write(" rows=" + field.getHeight());
            if(!isMSIE && field.getTooltip() !=null){
                iDocumentWriter.write(" title=\"");
                iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(field.getTooltip(),false));
                iDocumentWriter.write("\"");
            }
                
            if(!isMSIE) {
               if (CATPosition.isLooseConstr(iPosition)) {
                  if (CATPosition.isHJust(iPosition))
                     iDocumentWriter.write(" style='width: 100%;'");
                  else
                     iDocumentWriter.write(" style='width:" + width + ";'");
               } else {
                  iDocumentWriter.write(" style='width:" + width + ";'");
               }          
            }

            if (!field.getEnable())
                iDocumentWriter.write(" disabled");

            if (format != null)
                iDocumentWriter.write(" onKeyUp=\"postCheckFormat(event, this, '"
                                      + format
                                      + "');\"");
                
            iDocumentWriter.write(">");

            if (format == null)
                iDocumentWriter.write(CATHTMLUtilities.encodeAsHTML(field.getText(), false));

            iDocumentWriter.writeln("</textarea>");
        }

        if (format != null) {
            if (CATPosition.isLooseConstr(iPosition))
                    iDocumentWriter.write("</td><td>");
            // The status image starts as the green LED and is named "REGEXP@" plus the field name.
            String iconURL = iRenderer.getIconURI("GreenLed.gif");
            iDocumentWriter.write("<IMG");
            iDocumentWriter.write(" align=middle");
            iDocumentWriter.write(" src=" + iconURL);
            iDocumentWriter.write(" name='REGEXP@" + name + "'" );
            iDocumentWriter.write(">");

            if (CATPosition.isLooseConstr(iPosition))
                    iDocumentWriter.write("</td></table>");
        }                                
    }

    /**
     * Replace " by &quot;
     */
    public static String encodeText(String iString)
    {
      // Only double quotes become &quot;, which is enough for a value written inside double
      // quotes; all other characters pass unchanged, e.g. say "hi" becomes say &quot;hi&quot;.
      // iString must not be null, since its Length is read first.
      java.lang.StringBuffer aBuffer = new java.lang.StringBuffer(iString.Length);

      for(int i=0;i<iString.Length;++i)
	{
	  char c = iString[i];
      
	  switch(c)
	    {
	    case '"':
	      aBuffer.append("&quot;");
	      break;

	    default :
	      aBuffer.append(iString[i]);
	      break;
	    }
	}

      return aBuffer.ToString();    
    }

    /*
     * Retourne le button par defaut de l'objet
     */
    public static CATButton getDefaultButton(CATDialog iDialog)
    {
        // The search starts at the parent, so the field itself is never asked; the first ancestor
        // that implements CATIDefaultButton and has a non-null default button wins, and null is
        // returned when none does.
        for (CATDialog c = iDialog.getParent(); c != null; c = c.getParent())
            if (c is CATIDefaultButton &&
                ((CATIDefaultButton) c).getDefaultButton() != null)
                return ((CATIDefaultButton) c).getDefaultButton();
        return null;
    }


    /// <summary>
    /// The posted message becomes the field's new text.
    /// </summary>
    public override void translateMessage(CATNotificationList iNotifications,
                                 CATDialog iDialog,
                                 String iMessage,
                                 String iMessageEx)
    {
      ((CATTextField) iDialog)._internalSetText(iNotifications,
                                               iMessage);
    }

    public override CATSize computeSize(CATDialog iDialog)
    {
      CATTextField aTextField = (CATTextField)iDialog;
      int w = aTextField.getWidth();
      int h = aTextField.getHeight();

      com.quavanex.catjdialog.theme.CATTheme aTheme = CATHTMLTheme.getTheme(iDialog);
      com.quavanex.catjdialog.theme.CATIFont aFont = aTheme.getFont("Font");

      // La manniere la plus logique est la suivante:
      java.lang.StringBuffer aBuffer = new java.lang.StringBuffer(w);
      // The width estimate is w copies of 'X' measured in the theme's "Font", capped at 10 pixels
      // per column; for example, 20 columns that measure 240 pixels are cut to 200.
      for(int i=0;i<w;++i)
	aBuffer.append('X');

      CATSize aSize = aFont.getStringDimension(aBuffer.ToString());

      aSize.w = Math.Min(aSize.w,10*w);

      // On prend en compte les marges (2 pixels de chaque cote)
      // et les bordures (2 pixels de chaque cote)
      // On aura donc 6 pixels par coordonnees
      if(h==1)
	{
	  // Single line: 2 pixels of margin and 2 of border on each side add 6 to each dimension.
	  aSize.w += 6;
	  aSize.h += 6;
	}
      else
	{
	  // En multiligne, on a 18[SCROLL_BAR_WIDTH] de plus
	  // [0:16] pour Nestcape et [0:18] pour IExplorer
	  aSize.w += 23; //(16+6+1)
	  // For example, three rows of a 14-pixel line give 48 pixels of height; the width gains 23
	  // for the borders and a scroll bar.
	  aSize.h = aSize.h*h + 6;
	}

      if (aTextField.getExpectedFormat() != null)
          aSize.w += statusIconWidth;

        return aSize;
    }

    /**
     * Utilised for Format checking
     */
    private void writeFormatInitScript(CATHTMLDocumentWriter iDocumentWriter,
                                   com.quavanex.catjsystem.CATSession iSession,
                                   CATHTMLRenderer iRenderer)
    {
        // Written at most once per document under the key "FormatInit", so several formatted
        // fields share one script block.
        if (iDocumentWriter.isScriptWritten("FormatInit"))
            return;

        java.lang.StringBuffer aBodyFunction = new java.lang.StringBuffer();

        aBodyFunction.append("<script language=Javascript>\n");

        String greenIconAbsoluteURL
                = iRenderer.getIconURI("GreenLed.gif");
        String redIconAbsoluteURL
                = iRenderer.getIconURI("RedLed.gif");

        // formatOKIconURI and formatKOIconURI hold the green and red LED URLs for use by the page
        // scripts.
        aBodyFunction.append("var formatOKIconURI = \""
                             + greenIconAbsoluteURL
                             + "\";\n");

        aBodyFunction.append("var formatKOIconURI = \""
                             + redIconAbsoluteURL
                             + "\";\n");

        aBodyFunction.append("</script>\n");

        iDocumentWriter.writeScript("FormatInit", aBodyFunction.ToString());
    }

    /**
     * Privately encode a String as a JavaScript String
     *
     * @param iString the String to encode
     */
    private static String privateEncodeToJsString(String iString)
    {

       // Null stays null; otherwise newline, carriage return, tab, backslash and both kinds of
       // quote are backslash-escaped, e.g. a"b becomes a\"b.
       if (iString == null)
          return null;

       java.lang.StringBuffer aBuffer = new java.lang.StringBuffer(iString.Length);
       //Processing String characters to escape them
       for (int i=0; i<iString.Length; ++i) {
          switch (iString[i]) {
             case '\n':
                aBuffer.append("\\n");
                break;
             case '\r':
                aBuffer.append("\\r");
                break;
             case '\t':
                aBuffer.append("\\t");
                break;
             case '\\':
                aBuffer.append("\\\\");
                break;
             case '"':
                aBuffer.append("\\\"");
                break;
             case '\'':
                aBuffer.append("\\'");
                break;
             default:
                aBuffer.append(iString[i]);
                break;
          }
       }

        return aBuffer.ToString();
    }

}


}
