/*
 * Renders a radio-button dialog as an HTML radio input, turns a posted "on" message back into a
 * checked state, and estimates the widget's pixel size from its title. The visible input is named
 * with the "RADIO@" prefix plus the renderer-assigned name, while a hidden input and the onClick
 * script use the bare name.
 */
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;
using System.IO;

namespace com.quavanex.catjdialog.catjdghtml
{
	public class CATRadioButton_html : CATHTMLWidgetRenderer
	{
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATRadioButton check = (CATRadioButton)iDialog;
			string radioName = iRenderer.getName(iDialog);
			// The hidden input is written with an empty value under the bare name, the same name
			// later passed to updateCheck in the onClick script.
			iDocumentWriter.addHiddenInput(radioName, "");
			iDocumentWriter.write("<input type=radio");
			iDocumentWriter.write(" name='RADIO@");
			iDocumentWriter.write(radioName);
			iDocumentWriter.write("'");
			if (check.getState())
			{
				iDocumentWriter.write(" checked");
			}
			if (check.getEnable())
			{
				iDocumentWriter.write(" onClick=\"updateCheck(this, '" + radioName + "', '" + iDocumentWriter.getFormName() + "');");
				// The form-submitting sendData call is appended only when a state-changed callback
				// is registered or the button has a group; otherwise a click only runs
				// updateCheck.
				if (check.hasCallback(check.getStateChangedNotification()) || check.getGroup() != null)
				{
					iDocumentWriter.write("sendData('" + iDocumentWriter.getFormName() + "');");
				}
			}
			else
			{
				iDocumentWriter.write(" DISABLED");
			}
			iDocumentWriter.write("\">");
			iDocumentWriter.writeln(((CATRadioButton)iDialog).getTitle());
		}

		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
		{
			// Only the exact message "on" changes anything, and it only sets the state to true;
			// this method never clears the state.
			if (StringImpl.equals(iMessage, "on"))
			{
				((CATRadioButton)iDialog)._internalSetState(iNotifications, true);
			}
		}

		public override CATSize computeSize(CATDialog iDialog)
		{
			CATRadioButton check = (CATRadioButton)iDialog;
			CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			CATIFont font = theme.getFont("Font");
			CATSize result = font.getStringDimension(check.getTitle());
			// Width gets 19 pixels over the title text, and height gets 6 pixels with a floor of
			// 13. A 40x12 title gives 59x18; a 40x5 title gives 59x13.
			return new CATSize(result.w + 19, Math.Max(result.h + 6, 13));
		}
	}
}
