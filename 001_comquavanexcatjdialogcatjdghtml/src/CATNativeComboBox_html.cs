using System;
namespace com.quavanex.catjdialog.catjdghtml
{
    using com.ms.vjsharp.lang;
    using java.util;
    using com.quavanex.catjdialog.theme;

	public class CATNativeComboBox_html : CATHTMLWidgetRenderer
{

	/// <summary>
	/// 
	/// </summary>
	/// <param name="iMessageEx">
	/// 
	/// @roseuid 3618E47C003E
	/// </param>
	public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx)
	{
		CATComboBox comboBox = (CATComboBox) iDialog;
		// Selection changed by user
		if (comboBox.getItemTranslator() != null)
		{
			// Changes have been made on StockList class to specify whether it
			// is an internal selection (e.g. static list) or an external
			// selection (e.g. Scan), since the static list uses a tag.
			// Please note that the selection of CATListOfStrings
			// hasn't the foreseen "static list" with tags, so this selection doesn't
			// use the "external" part of setSelection.
			if ((iMessageEx != null) && (StringImpl.equals(iMessageEx, "Tag")))
			{
				comboBox._internalSetSelection(iNotifications, iMessage);
			}

		} 
		else 
		{
            comboBox._internalSetSelection(iNotifications, iMessage);
        }
    }

	/// <summary>
	/// Renders the component to the stream.
	/// </summary>
	/// <param name="iPosition">
	/// 
	/// @roseuid 3618E47D0056
	/// </param>
	public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
	{
		bool lOldIE;
		// Browser type 2 with a version below 6 does not get the width style or the CSS class.
		if (iRenderer.getBrowser().getType()==2 && iRenderer.getBrowser().getVersion()<6)
			lOldIE = true; 
		else
			lOldIE = false;
		CATComboBox lSelect = (CATComboBox) iDialog;
		String lSelection = ((CATComboBox) iDialog).getSelection();
		if (lSelection == null)
			lSelection = "";
		String lName = iRenderer.getName(iDialog);
	
		iDocumentWriter.write("<select name=\"");
		iDocumentWriter.write(lName);
		// The "&Tag" suffix is what translateMessage receives as iMessageEx.
		if (lSelect.getItemTranslator()!=null)
			iDocumentWriter.write("&Tag");
		iDocumentWriter.write("\"");
		if (!lOldIE)
		{
			iDocumentWriter.write(" style='width: ");
			iDocumentWriter.write(StringImpl.valueOf(iPosition.w));
			iDocumentWriter.write(";'");
			iDocumentWriter.write(" class='textfield'");
		}
		if (lSelect.hasCallback(lSelect.getComboActivatedNotification()))
			iDocumentWriter.write(" onChange=\"sendData('" + iDocumentWriter.getFormName() + "');\"");

		if (!lSelect.getEnable())
			iDocumentWriter.write(" DISABLED=true");
		iDocumentWriter.writeln(">");
		
		Enumeration items = ((CATComboBox) iDialog).getItems();
		while (items.hasMoreElements())
		{
			String text = (String) items.nextElement();
			iDocumentWriter.write("<option");
			// The selection is matched against the untranslated item text.
			if (StringImpl.equals(lSelection, text))
				iDocumentWriter.write(" selected");
			if (lSelect.getItemTranslator() != null)
			{
				// With a translator the raw item is posted as the value, while the translated text
				// is what the user sees.
				iDocumentWriter.write(" value='");
				iDocumentWriter.write(System.Security.SecurityElement.Escape(text));
				iDocumentWriter.write("'>");
				iDocumentWriter.writeln(System.Security.SecurityElement.Escape(lSelect.getItemTranslator().translate(lSelect, text)));
			}
			else
			{
				iDocumentWriter.write(">");
				iDocumentWriter.writeln(System.Security.SecurityElement.Escape(text));
			}
		}
		iDocumentWriter.writeln("</select>");
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="iDialog">
	/// 
	/// @roseuid 3618E47D0064
	/// </param>
	public override CATSize computeSize(CATDialog iDialog)
	{
		CATComboBox comboBox= (CATComboBox)iDialog;
		CATTheme theme = CATHTMLTheme.getTheme(iDialog);
		CATIFont font = theme.getFont("Font");
		int computedWidth = 0;

		Enumeration items = ((CATComboBox) iDialog).getItems();
		while (items.hasMoreElements())
		{
			String text = ObjectImpl.toString(items.nextElement());
			if (text != null)
			{
				if (comboBox.getItemTranslator() != null)
				{
					String translation = comboBox.getItemTranslator().translate(comboBox, text);
					// A null translation falls back to the raw text for measuring.
					if (translation != null)
						text = translation;
				}
				
				CATSize stringSizePosition = font.getStringDimension(text);
				
				computedWidth = java.lang.Math.max(computedWidth, stringSizePosition.w);
			}
		}

		// 48 pixels are added for the drop-down button and padding, and the height is fixed at 22.
		// For example, a 100-pixel widest item gives a size of 148x22.
		return new CATSize(computedWidth+48, 22);

	}

	}
}
