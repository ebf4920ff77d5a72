/*
 * Renders a multi-value combo as a read-only textarea holding the current text, sized in columns
 * and rows from the widget, next to an arrow image that opens the value list through client
 * script. For enabled widgets, an onLoad call passes the allowed values and the currently chosen
 * values to that script. Posted text comes back through translateMessage, which replaces the
 * combo's text. computeSize returns a fixed size whatever the content.
 */
using System;

using com.quavanex.catjdialog ;
using com.quavanex.catjdialog.catjdghtml ;
using com.quavanex.catjdialog.theme ;
using com.quavanex.catjsystem  ;
using com.quavanex.PPRNBJdialog.component  ;

namespace com.quavanex.PPRNBJdialog.component.html
{
    /**
     * HTML renderer for the LCAMultiValueCombo dialog object.
     * @see com.quavanex.PPRNBJdialog.component.LCAMultiValueCombo
     */
    public class LCAMultiValueCombo_html : CATHTMLWidgetRenderer
    {
        override public void render(CATHTMLRenderer iRenderer,
                                    CATHTMLDocumentWriter iDocumentWriter,
                                    CATDialog iDialog,
                                    CATRect iPosition)
        {
            LCAMultiValueCombo combo = (LCAMultiValueCombo)iDialog;
            String themeName = "Theme_" + CATTheme.getThemeName(combo);
            String name = iRenderer.getName(iDialog);
            String iText = combo.getText();
            // A missing text is treated as an empty string before HTML encoding.
            if (iText == null)
                iText = "";

            //------------------------------------------------------------------
            // text area
            //------------------------------------------------------------------
            iDocumentWriter.write("<table BORDER=0 CELLPADDING=0 CELLSPACING=0><tr><td valign='top' align='left'");
            // Only loosely constrained, horizontally justified widgets stretch; in that case both
            // the cell and the textarea get 100% width.
            if (CATPosition.isLooseConstr(iPosition) &&
                CATPosition.isHJust(iPosition))
                iDocumentWriter.write(" width='100%'");
            iDocumentWriter.writeln(">");
            iDocumentWriter.addIndent();
            iDocumentWriter.write("<textarea");
            iDocumentWriter.write(" class='MVCombo'");
            iDocumentWriter.write(" name=" + name);
            iDocumentWriter.write(" cols=" + combo.getWidth());
            iDocumentWriter.write(" rows=" + combo.getHeight());
            if (CATPosition.isLooseConstr(iPosition) &&
                CATPosition.isHJust(iPosition))
                iDocumentWriter.write(" style='width: 100%;'");
            // The textarea is always read-only, so its content cannot be changed by typing into
            // it.
            iDocumentWriter.write(" READONLY");
            iDocumentWriter.write(">");
            iDocumentWriter.write(CATHTMLUtilities.encodeAsHTMLValue(iText));
            iDocumentWriter.writeln("</textarea>");
            iDocumentWriter.removeIndent();
            iDocumentWriter.write("</td><td valign='top' align='left'");
            iDocumentWriter.write(">");
            iDocumentWriter.addIndent();

            //
            // Arrow button to see the list
            //
            String img = null;
            String overImg = null;
            String mmm = null;
            // Disabled widgets get the dimmed arrow image and no mouse-down or hover handlers,
            // because mmm and overImg stay null.
            if (combo.getEnable())
            {
                img = iRenderer.getIconURI(themeName + "/ComboArrow.gif");
                overImg = iRenderer.getIconURI(themeName + "/ComboArrowH.gif");
                mmm = "touchMVCombo(event"
                + ", '" + iDocumentWriter.getFormName() + "'"
                + ", '" + name + "');";
            }
            else
                img = iRenderer.getIconURI(themeName + "/ComboArrowD.gif");

            iDocumentWriter.write("<img");
            iDocumentWriter.write(" name='COMBO@");
            iDocumentWriter.write(name);
            iDocumentWriter.write("'");
            iDocumentWriter.write(" border=0 hspace=0 vspace=1");
            iDocumentWriter.write(" UNSELECTABLE=on");
            iDocumentWriter.write(" src='");
            iDocumentWriter.write(img);
            iDocumentWriter.write("'");

            if (mmm != null)
            {
                iDocumentWriter.write(" style='cursor:hand;'");
                iDocumentWriter.write(" onMouseDown=\"");
                iDocumentWriter.write(mmm);
                iDocumentWriter.write("\"");
            }
            if (overImg != null)
            {
                iDocumentWriter.write(" onMouseOver=\"this.src='" + overImg + "';\"");
                iDocumentWriter.write(" onMouseOut=\"this.src='" + img + "';\"");
            }
            iDocumentWriter.write(">");
            iDocumentWriter.removeIndent();
            iDocumentWriter.writeln("</td></tr></table>");
            //
            // End of arrow button
            //

            //------------------------------------------------------------------
            // End of text area
            //------------------------------------------------------------------

            //
            // Dynamique mode (Javascript)
            //
            if (combo.getEnable())
            {
                iDocumentWriter.includeScript("PopupWindow.js");
                iDocumentWriter.includeScript("MVComboBox.js");
                java.lang.StringBuffer sb = null;

                // Unlike the single-value combo, this flag is always false, and the editable and
                // translator arguments below are fixed to false as well.
                bool _isMouseSelectionNotified = false;

                // Example: with allowed values x, y, z and x chosen, the call built here is
                // initMVCombo('form', 'name', false, false, ['x', 'y', 'z'], ['x'], false); where
                // form and name are the form and widget names.
                sb = new java.lang.StringBuffer("initMVCombo(");
                sb.append("'");
                sb.append(iDocumentWriter.getFormName());
                sb.append("', ");
                sb.append("'");
                sb.append(name);
                sb.append("', ");
                sb.append("false");
                sb.append(", ");
                sb.append("false");
                sb.append(", ");
                sb.append("[");
                String[] s2m = combo.getAllowedValues();
                for (int i = 0; i < s2m.Length; i++)
                {
                    if (i > 0)
                        sb.append(", ");
                    sb.append("'");
                    sb.append(CATUtilities.encodeToJsString(s2m[i]));
                    sb.append("'");
                }
                sb.append("], ");
                sb.append("[");
                String[] s2m2 = combo.getValues();
                // A null value list is written as an empty array.
                for (int i = 0; s2m2 != null && i < s2m2.Length; i++)
                {
                    if (i > 0)
                        sb.append(", ");
                    sb.append("'");
                    sb.append(CATUtilities.encodeToJsString(s2m2[i]));
                    sb.append("'");
                }
                sb.append("], ");
                sb.append(_isMouseSelectionNotified);
                sb.append(");");

                iDocumentWriter.addBodyEventHandler("onLoad", sb.ToString());
            }
        }

        /// <summary>
        /// The whole posted string becomes the combo's text; nothing here splits it into separate
        /// values.
        /// </summary>
        override public void translateMessage(CATNotificationList iNotifications,
                                              CATDialog iDialog,
                                              String iMessage,
                                              String iMessageEx)
        {
            LCAMultiValueCombo combo = (LCAMultiValueCombo)iDialog;
            combo._internalSetText(iNotifications, iMessage);
        }

        /// <summary>
        /// Returns a fixed 48 by 66 size, independent of the getWidth and getHeight values that set
        /// the textarea's cols and rows.
        /// </summary>
        override public CATSize computeSize(CATDialog iDialog)
        {
            return new CATSize(48, 66);
        }
    }
}
