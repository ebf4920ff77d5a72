/*
 * Renders an extended combo box as HTML: a text input that shows the current selection, an arrow
 * image that opens the item list through client script, and an onLoad call that hands the items
 * and selection to that script. translateMessage writes posted values back into the combo's
 * selection, and computeSize estimates the pixel size from the theme font. When an item translator
 * is set, the input shows translated text while a hidden input carries the raw selection, and only
 * that raw value is applied on postback.
 */
using System;

using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBJdialog.component;

namespace com.quavanex.PPRNBJdialog.component.html
{
    /**
     * HTML renderer for the ComboBoxExt dialog object.
     * @see com.quavanex.PPRNBJdialog.component.html.CATComboBoxExt_html
     */
    public class CATComboBoxExt_html : CATHTMLWidgetRenderer
    {
        public override void render(CATHTMLRenderer iRenderer,
                                    CATHTMLDocumentWriter iDocumentWriter,
                                    CATDialog iDialog,
                                    CATRect iPosition)
        {
            CATComboBoxExt combo = (CATComboBoxExt)iDialog;
            String themeName = "Theme_" + CATTheme.getThemeName(combo);
            String iText = combo.getSelection();
            // A missing selection is treated as an empty string, so the translator and the HTML
            // encoding below always receive a string.
            if (iText == null)
                iText = "";
            String name = iRenderer.getName(iDialog);
            if (CATPosition.isLooseConstr(iPosition) &&
                CATPosition.isHJust(iPosition))
            {
                // For a loosely constrained, horizontally justified combo, an empty zero-height
                // table as wide as computeSize's width is written ahead of the combo itself.
                iDocumentWriter.write("<TABLE border=0 cellpadding=0 cellspacing=0 height=0 width=");
                iDocumentWriter.write(computeSize(combo).w.ToString());
                iDocumentWriter.write("></TABLE>");
            }

            if (combo.getItemTranslator() != null)
            {
                // The raw selection goes into a hidden field named after the widget plus "&Tag"
                // before iText is replaced by its translation for display. This pairs with
                // translateMessage, which accepts only "Tag" messages when a translator is set.
                iDocumentWriter.addHiddenInput(name + "&Tag", iText);
                iText = combo.getItemTranslator().translate(combo, iText);
            }

            //------------------------------------------------------------------
            // text area
            //------------------------------------------------------------------
            iDocumentWriter.write("<table BORDER=0 CELLPADDING=0 CELLSPACING=0><tr><td");
            if (CATPosition.isLooseConstr(iPosition) &&
                CATPosition.isHJust(iPosition))
                iDocumentWriter.write(" width='100%'");
            iDocumentWriter.write(">");

            iDocumentWriter.write("<input");
            iDocumentWriter.write(" type=text");
            iDocumentWriter.write(" name=");
            iDocumentWriter.write(name);
            iDocumentWriter.write(" class=Combo");
            // There are three modes. Disabled inputs are marked DISABLED. Editable inputs call
            // activateButtonOnReturn on key press only when a combo-activated callback exists, and
            // call hideComboExt on mouse down. Non-editable inputs are read-only and unselectable,
            // and open the list through touchComboExt on mouse down.
            if (!combo.getEnable())
                iDocumentWriter.write(" DISABLED=true");
            else if (combo.getEditable())
            {
                // Notification only when what's in the field changes
                if (combo.hasCallback(combo.getComboActivatedNotification()))
                    iDocumentWriter.write(" onKeyPress='activateButtonOnReturn(event);'");
                iDocumentWriter.write(" onMouseDown='hideComboExt()'");
            }
            else
            {
                iDocumentWriter.write(" READONLY");
                iDocumentWriter.write(" UNSELECTABLE=on");
                iDocumentWriter.write(" onMouseDown='touchComboExt(event);'");
            }
            iDocumentWriter.write(" maxlength=10000");
            iDocumentWriter.write(" style='");
            // The width is 100% only when the combo is loosely constrained and horizontally
            // justified. Otherwise it is the position width minus 22, so a width of 150 gives 128.
            if (CATPosition.isLooseConstr(iPosition))
                if (CATPosition.isHJust(iPosition))
                    iDocumentWriter.write("width: 100%;");
                else
                {
                    iDocumentWriter.write("width: ");
                    iDocumentWriter.write((iPosition.w - 22).ToString());
                    iDocumentWriter.write(";");
                }
            else
            {
                iDocumentWriter.write("width: ");
                iDocumentWriter.write((iPosition.w - 22).ToString());
                iDocumentWriter.write(";");
            }
            // Any input that cannot be typed into shows the default cursor.
            if (!combo.getEnable() || !combo.getEditable())
                iDocumentWriter.write("cursor:default;");
            iDocumentWriter.write("'");
            iDocumentWriter.write(" value='");
            iDocumentWriter.write(CATHTMLUtilities.encodeAsHTMLValue(iText));
            iDocumentWriter.write("'");
            iDocumentWriter.write(">");

            //
            // Arrow button to see the list
            //
            iDocumentWriter.write("</td><td>");
            String img = null;
            String overImg = null;
            String mmm = null;
            // Disabled combos get the dimmed arrow image and no mouse-down or hover handlers,
            // because mmm and overImg stay null.
            if (combo.getEnable())
            {
                img = iRenderer.getIconURI(themeName + "/ComboArrow.gif");
                overImg = iRenderer.getIconURI(themeName + "/ComboArrowH.gif");
                mmm = "touchComboExt(event"
                + ", '" + iDocumentWriter.getFormName() + "'"
                + ", '" + name + "');";
            }
            else
                img = iRenderer.getIconURI(themeName + "/ComboArrowD.gif");

            iDocumentWriter.write("<img");		
            iDocumentWriter.write(" name='COMBO@");
            iDocumentWriter.write(name);
            iDocumentWriter.write("'");
            iDocumentWriter.write(" border=0 hspace=0 vspace=0");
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
            iDocumentWriter.write("</td></tr></table>");
            //
            // End of arrow button
            //

            //------------------------------------------------------------------
            // End of text area
            //------------------------------------------------------------------
            if (combo.getEnable())
            {
                // The client scripts and the onLoad init call are added only for enabled combos.
                iDocumentWriter.includeScript("PopupWindow.js");
                iDocumentWriter.includeScript("ComboBoxExt.js");
                java.lang.StringBuffer sb = null;

                bool _isMouseSelectionNotified = false;
                // Mouse selection is reported only for non-editable combos that have a
                // combo-activated callback. Editable combos use the key-press handler written
                // above instead.
                if (!combo.getEditable() && combo.hasCallback(combo.getComboActivatedNotification()))
                {
                    _isMouseSelectionNotified = true;
                }

                // The call passes the form name, the widget name, the editable flag, the
                // translator flag, the item array, the selection index and the mouse-notification
                // flag.
                sb = new java.lang.StringBuffer("initComboExt(");
                sb.append("'");
                sb.append(iDocumentWriter.getFormName());
                sb.append("', ");
                sb.append("'");
                sb.append(name);
                sb.append("', ");
                sb.append(combo.getEditable());
                sb.append(", ");
                sb.append((combo.getItemTranslator() != null));
                sb.append(", ");
                sb.append("[");
                bool first = true;
                java.util.Enumeration _i2s = combo.getItems();
                while (_i2s.hasMoreElements())
                {
                    String s = (String)_i2s.nextElement();
                    if (first)
                        first = false;
                    else
                        sb.append(", ");
                    sb.append("'");
                    sb.append(CATUtilities.encodeToJsString(s));
                    sb.append("'");
                    // With a translator, each raw item is followed by its translation. For
                    // example, items a and b translated to A and B give ['a', 'A', 'b', 'B'].
                    if (combo.getItemTranslator() != null)
                    {
                        sb.append(", ");
                        sb.append("'");
                        sb.append(CATUtilities.encodeToJsString(combo.getItemTranslator().translate(combo, s)));
                        sb.append("'");
                    }
                }
                sb.append("], ");
                sb.append(combo.getSelectionIndex());
                sb.append(", ");
                sb.append(_isMouseSelectionNotified);
                sb.append(");");

                iDocumentWriter.addBodyEventHandler("onLoad", sb.ToString());
            }
        }

        /// <summary>
        /// With a translator, only the "Tag" message, which carries the raw value, updates the
        /// selection. Without one, every message for this widget sets the selection.
        /// </summary>
        public override void translateMessage(CATNotificationList iNotifications,
                                              CATDialog iDialog,
                                              String iMessage,
                                              String iMessageEx)
        {
            CATComboBoxExt combo = (CATComboBoxExt)iDialog;
            if (combo.getItemTranslator() != null)
            {
                if (iMessageEx != null && iMessageEx.Equals("Tag"))
                    combo._internalSetSelection(iNotifications, iMessage);
            }
            else
                combo._internalSetSelection(iNotifications, iMessage);
        }

        /// <summary>
        /// The width is found by measuring a string of getWidth() X characters in the theme font,
        /// capping it at 10 pixels per column, then adding padding. Example: 10 columns that
        /// measure 120 are capped to 100. A one-row combo then becomes 106 wide and the font height
        /// plus 6 high. A three-row combo becomes 123 wide and three font heights plus 6 high.
        /// </summary>
        override public CATSize computeSize(CATDialog iDialog)
        {
            CATComboBoxExt combo = (CATComboBoxExt)iDialog;
            int columns = combo.getWidth();
            int rowCount = combo.getHeight();
            CATTheme theme = CATHTMLTheme.getTheme(iDialog);
            CATIFont font = theme.getFont("Font");
            java.lang.StringBuffer sb = new java.lang.StringBuffer(columns);
            for (int i = 0; i < columns; i++)
                sb.append('X');
            CATSize size = font.getStringDimension(sb.ToString());
            size.w = Math.Min(size.w, 10 * columns);
            if (rowCount == 1)
            {
                size.w = size.w + 6;
                size.h = size.h + 6;
            }
            else
            {
                size.w = size.w + 23;
                size.h = size.h * rowCount + 6;
            }

            return size;
        }
    }
}
