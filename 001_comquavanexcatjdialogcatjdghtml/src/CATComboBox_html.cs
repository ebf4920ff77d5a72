/*
 * Renders a combo box dialog object as HTML: a one-row table holding a text input and an arrow
 * image. When the combo is enabled, it also registers an onLoad call to initCombo that carries the
 * item list and the current selection. computeSize gives the width of the widest item text plus
 * padding, and render uses it as a minimum width when the position is loose and horizontally
 * justified. When an item translator is set, the input shows translated labels while a hidden
 * field keeps the raw item, and translateMessage only sets the selection from messages whose extra
 * part is "Tag". privateEncodeToJsString escapes item strings for the single-quoted script
 * literals.
 */
using java.awt;
using java.awt.@event;
using java.lang;
using java.util;
using com.quavanex.catjdialog.theme;
namespace com.quavanex.catjdialog.catjdghtml{
public class CATComboBox_html : com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer{
public override void  render(com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjdialog.CATDialog iDialog, com.quavanex.catjdialog.CATRect iPosition){
com.quavanex.catjdialog.CATComboBox combo=(com.quavanex.catjdialog.CATComboBox)iDialog;
 // Theme the combo box
string themeName="Theme_"+com.quavanex.catjdialog.theme.CATTheme.getThemeName(combo);

string str=((com.quavanex.catjdialog.CATComboBox)iDialog).getSelection();
// A null selection becomes "", so the hidden input and the value attribute are written as empty
// rather than as null.
if(str==null) str="";
string comboName=iRenderer.getName(iDialog);

// The minimum width comes from computeSize: a widest item of 100 gives 100+48 = 148.
if(com.quavanex.catjdialog.catjdghtml.CATPosition.isLooseConstr(iPosition)&&com.quavanex.catjdialog.catjdghtml.CATPosition.isHJust(iPosition)) com.quavanex.catjdialog.catjdghtml.CATHTMLUtilities.renderMinWidth(iDocumentWriter,computeSize(combo).w);
// Write the combo box
if(combo.getItemTranslator()!=null)
{
// This must run before str is replaced by its translation, so that the hidden field keeps the raw
// item rather than the label.
iDocumentWriter.addHiddenInput(comboName+"&Tag",str);
// Translate the Tag
str=combo.getItemTranslator().translate(combo,str);
}
iDocumentWriter.write("<table BORDER=0 CELLPADDING=0 CELLSPACING=0><tr><td");
if(com.quavanex.catjdialog.catjdghtml.CATPosition.isLooseConstr(iPosition)&&com.quavanex.catjdialog.catjdghtml.CATPosition.isHJust(iPosition))
{
iDocumentWriter.write(" width='100%'");
}
iDocumentWriter.write(">");

iDocumentWriter.write("<input");
iDocumentWriter.write(" type=text");
iDocumentWriter.write(" name="+comboName);
iDocumentWriter.write(" class=Combo");

// Disabled inputs get no handlers at all. Editable inputs get a return-key handler and hide the
// popup on mouse down. Read-only inputs route mouse and key events to touchCombo and keyPressed.
if(!combo.getEnable())
{
iDocumentWriter.write(" DISABLED=true");
}
else
{
if(combo.getEditable())
{
	if(combo.hasCallback(combo.getComboActivatedNotification()))
		iDocumentWriter.write(" onKeyPress='activateButtonOnReturn(event);'");
	else
	{
		// With no activation callback on the combo, the return key activates the nearest ancestor
		// default button. If there is none, no key handler is written.
		CATButton button=getDefaultButton(combo);
		if(button!=null)
			iDocumentWriter.write(" onKeyPress=\"activateButtonOnReturn(event, '"+iRenderer.getName(button)+"', '"+iDocumentWriter.getFormName()+"');\"");

            }
  
	iDocumentWriter.write(" onMouseDown='hideCombo();'");
}
else
{
	iDocumentWriter.write(" READONLY");
	iDocumentWriter.write(" UNSELECTABLE=on");
	iDocumentWriter.write(" onMouseDown='touchCombo(event);'");
	iDocumentWriter.write(" onKeyUp='keyPressed(event);'");
}
}
iDocumentWriter.write(" maxlength=10000");
iDocumentWriter.write(" style='");
// Only a loose, horizontally justified position fills 100%. Every other case uses iPosition.w-22,
// so w=150 writes "width: 128;".
if(com.quavanex.catjdialog.catjdghtml.CATPosition.isLooseConstr(iPosition))
	if(com.quavanex.catjdialog.catjdghtml.CATPosition.isHJust(iPosition))
		iDocumentWriter.write("width: 100%;");
	else
		{iDocumentWriter.write("width: ");iDocumentWriter.write((iPosition.w-22).ToString());iDocumentWriter.write(";");}
else
	{iDocumentWriter.write("width: ");iDocumentWriter.write((iPosition.w-22).ToString());iDocumentWriter.write(";");}
// The default cursor marks an input that cannot be typed into.
if(!combo.getEnable() || !combo.getEditable()) iDocumentWriter.write("cursor:default;");
iDocumentWriter.write("'");
iDocumentWriter.write(" value='");
// The value sits inside a single-quoted attribute, so it is encoded with encodeAsHTMLValue first.
iDocumentWriter.write(com.quavanex.catjdialog.catjdghtml.CATHTMLUtilities.encodeAsHTMLValue(str));
iDocumentWriter.write("'");
iDocumentWriter.write(">");

// Close the combo box table with the image for the arrow
iDocumentWriter.write("</td><td>");

string comboImageURI=null;
string comboImageOverURI=null;
string comboMouseDown=null;
// Only an enabled combo gets the hover image and the mouse-down handler. A disabled one shows the
// ComboArrowD image with no handlers or hover swap.
if(combo.getEnable())
{
comboImageURI=iRenderer.getIconURI(themeName+"/ComboArrow.gif");
comboImageOverURI=iRenderer.getIconURI(themeName+"/ComboArrowH.gif");
comboMouseDown="touchCombo(event, '"+iDocumentWriter.getFormName()+"', '"+comboName+"');";
}
else
comboImageURI=iRenderer.getIconURI(themeName+"/ComboArrowD.gif");

iDocumentWriter.write("<img");
iDocumentWriter.write(" name='COMBO@"+comboName+"'");
iDocumentWriter.write(" border=0 hspace=0 vspace=0");
iDocumentWriter.write(" UNSELECTABLE=on");
iDocumentWriter.write(" src='"+comboImageURI+"'");
if(comboMouseDown!=null)
{
iDocumentWriter.write(" style='cursor:pointer;'");
iDocumentWriter.write(" onMouseDown=\""+comboMouseDown+"\"");
}
if(comboImageOverURI!=null)
{
iDocumentWriter.write(" onMouseOver=\"this.src='"+comboImageOverURI+"';\"");
iDocumentWriter.write(" onMouseOut=\"this.src='"+comboImageURI+"';\"");
}
iDocumentWriter.write(">");

iDocumentWriter.write("</td></tr></table>");



// Write the JavaScript code for positioning the combox
if(combo.getEnable()) //Don't even bother doing it if the combo is disabled
{
 // Plug the scripts needed
 iDocumentWriter.includeScript("PopupWindow.js");
 iDocumentWriter.includeScript("ComboBox.js");

 java.lang.StringBuffer scriptBuffer=null;
 //Determine if we have to attach a callback to active a button
 bool returnCall=false;
 // returnCall is true only for read-only combos with an activation callback. Editable ones already
 // got the onKeyPress handler on the input.
 if(!combo.getEditable() && combo.hasCallback(combo.getComboActivatedNotification())) returnCall=true;

 // Builds initCombo('form', 'name', editable, hasTranslator, [items], selectionIndex, returnCall).
 // With a translator, each item is followed by its translation, so items A and B give ['A',
 // 'A-label', 'B', 'B-label'].
 scriptBuffer=new java.lang.StringBuffer("initCombo(");
 scriptBuffer.append("'");
 scriptBuffer.append(iDocumentWriter.getFormName());
 scriptBuffer.append("', ");
 scriptBuffer.append("'");
 scriptBuffer.append(comboName);
 scriptBuffer.append("', ");
 scriptBuffer.append(combo.getEditable());
 scriptBuffer.append(", ");
 scriptBuffer.append((combo.getItemTranslator()!=null));
 scriptBuffer.append(", ");
 scriptBuffer.append("[");
 bool first=true;
 for(java.util.Enumeration e=((com.quavanex.catjdialog.CATComboBox)iDialog).getItems();e.hasMoreElements();)
  {
  string item=(string)e.nextElement();
  if(first)
   first=false;
  else
   scriptBuffer.append(", ");
  scriptBuffer.append("'");
  scriptBuffer.append(privateEncodeToJsString(item));
  scriptBuffer.append("'");
  if(combo.getItemTranslator()!=null)
   {
   scriptBuffer.append(", ");
   scriptBuffer.append("'");
   scriptBuffer.append(privateEncodeToJsString(combo.getItemTranslator().translate(combo,item)));
   scriptBuffer.append("'");
   }
  }
 scriptBuffer.append("], ");
 scriptBuffer.append(combo.getSelectionIndex());
 scriptBuffer.append(", ");
 scriptBuffer.append(returnCall); //Has a return callback or not
 scriptBuffer.append(");");

 // The script is run through the body's onLoad handler.
 iDocumentWriter.addBodyEventHandler("onLoad",scriptBuffer.ToString());
}
}
/// <summary>
/// Walks the ancestors, starting at the parent and not at the dialog itself. It returns the first
/// CATIDefaultButton whose default button is non-null, so the nearest one wins, or null if none
/// matches.
/// </summary>
public static com.quavanex.catjdialog.CATButton getDefaultButton(com.quavanex.catjdialog.CATDialog iDialog){
 for(com.quavanex.catjdialog.CATDialog curParent=iDialog.getParent();curParent!=null;curParent=curParent.getParent())
 {
  if(curParent is com.quavanex.catjdialog.CATIDefaultButton && ((com.quavanex.catjdialog.CATIDefaultButton)curParent).getDefaultButton()!=null)
   return ((com.quavanex.catjdialog.CATIDefaultButton)curParent).getDefaultButton();
 }
 return null;
}
/// <summary>
/// Without a translator, every message sets the selection whatever iMessageEx is. With one, only
/// "Tag" messages, which carry the raw item, are used, and the label messages are ignored.
/// </summary>
public override void  translateMessage(com.quavanex.catjdialog.CATNotificationList iNotifications, com.quavanex.catjdialog.CATDialog iDialog, string iMessage, string iMessageEx){
com.quavanex.catjdialog.CATComboBox combo=(com.quavanex.catjdialog.CATComboBox)iDialog;
if(combo.getItemTranslator()!=null)
{
 // Use the Tag to compute the selection
 if(iMessageEx!=null && iMessageEx.Equals("Tag"))
  combo._internalSetSelection(iNotifications,iMessage);
}
else
 combo._internalSetSelection(iNotifications,iMessage);
}
/// <summary>
/// Width is the widest item measured in the theme's "Font", plus 48. Height is fixed at 22.
/// </summary>
public override com.quavanex.catjdialog.CATSize  computeSize(com.quavanex.catjdialog.CATDialog iDialog){
 com.quavanex.catjdialog.CATComboBox combo=(com.quavanex.catjdialog.CATComboBox)iDialog;
 com.quavanex.catjdialog.theme.CATTheme theme=com.quavanex.catjdialog.catjdghtml.CATHTMLTheme.getTheme(iDialog);
 com.quavanex.catjdialog.theme.CATIFont font=theme.getFont("Font");

 int oGreatestWidth=0;
 for(java.util.Enumeration e=((com.quavanex.catjdialog.CATComboBox)iDialog).getItems();e.hasMoreElements();)
 {
  string item=(string)e.nextElement();
  // Null items are skipped, so a combo with no measurable items sizes to 48x22.
  if(item!=null)
  {
   if(combo.getItemTranslator()!=null)
   {
    string translation=combo.getItemTranslator().translate(combo,item);
    // A null translation falls back to measuring the raw item.
    if(translation!=null)
     item=translation;
   }
   com.quavanex.catjdialog.CATSize s=font.getStringDimension(item);
   oGreatestWidth=java.lang.Math.max(oGreatestWidth,s.w);
  }
}

 return new com.quavanex.catjdialog.CATSize(oGreatestWidth+48,22);
}
/// <summary>
/// Backslash-escapes newline, carriage return, tab, backslash and both quote characters, and copies
/// every other character unchanged, so it's becomes it\'s. A null string returns null.
/// </summary>
private static string  privateEncodeToJsString(string iString){
if(iString==null) return null;
java.lang.StringBuffer oSB = new java.lang.StringBuffer(iString.Length);
for(int i=0;i<iString.Length;i++)
{
 char c=iString[i];
 switch(c)
 {
  case '\n':
   oSB.append("\\n");
   break;
  case '\r':
   oSB.append("\\r");
   break;
  case '\t':
   oSB.append("\\t");
   break;
  case '\\':
   oSB.append("\\\\");
   break;
  case '\"':
   oSB.append("\\\"");
   break;
  case '\'':
   oSB.append("\\'");
   break;
  default:
   oSB.append(c);
   break;
  }
}
    return oSB.ToString();
  }
}
}
