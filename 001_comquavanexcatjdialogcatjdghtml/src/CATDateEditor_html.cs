/*
 * Renders a date editor as an HTML text input followed by a calendar button, and hands posted form
 * text back to the editor. On each render, a shared script block of localized day and month names,
 * calendar command labels, icon URIs and the date pattern is written first, once per document.
 * Then the input tag is written, and a body onLoad call is queued that fills the field from the
 * editor's raw input text and, when a date is set, from its day, month and year. translateMessage
 * passes the posted string through unchanged, and computeSize estimates the width from the date
 * format's maximum length.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.IO;
using com.ms.win32;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.dll;
using com.ms.com;
namespace com.quavanex.catjdialog.catjdghtml {
	public class CATDateEditor_html : CATHTMLWidgetRenderer {

		[JavaThrownExceptions("1;java/io/IOException;")]
		override public void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATDateEditor editor = (CATDateEditor)iDialog;
			System.String name = iRenderer.getName(iDialog);
			com.quavanex.catjsystem.CATDateFormat dateFormat = iDialog.getSession().getDateFormat(0);
			com.quavanex.catjsystem.CATDate date = editor.getDate();
			// Subscribes the renderer's onInternalChange to the editor's _refreshContent
			// notification, so the renderer is called back when that notification fires.
			editor.addCallback(CATPrivate._refreshContent, iRenderer, "onInternalChange", null);
			// writeCalendarInitScript returns early once "CalendarInit" has been written, so
			// several date editors on one page share a single block of globals.
			writeCalendarInitScript(iDocumentWriter, iDialog.getSession(), iRenderer);
			iDocumentWriter.includeScript("PopupWindow.js");
			iDocumentWriter.includeScript("Calendar.js");
			iDocumentWriter.write("<input");
			iDocumentWriter.write(" class='textfield'");
			iDocumentWriter.write(" name=");
			iDocumentWriter.write(name);
			// The visible width in characters equals the longest string the session's first date
			// format can produce.
			iDocumentWriter.write(System.String.Concat(" size=", dateFormat.getMaxLength()));
			if (!editor.getEnable())
				iDocumentWriter.write(" disabled");
			System.String message = iDialog.getSession().getMessageCatalog().get("Calendar", "EnterDateMessage");
			// Only the first '%' is replaced by the pattern, so "Enter date as %" with pattern
			// "dd/MM/yyyy" becomes "Enter date as dd/MM/yyyy"; a message without '%' is used as
			// is.
			System.Int32 percentIndex = message.IndexOf('%');
			if (percentIndex >= 0)
				message = System.String.Concat(message.Substring(0, percentIndex), dateFormat.toPattern(), message.Substring(percentIndex + 1));
			iDocumentWriter.write(" title=\"");
			iDocumentWriter.writeAsHTML(message);
			iDocumentWriter.write("\"");
			iDocumentWriter.write(" onKeyUp=\"postCheckDateFormat(event, this)\"");
			// Builds fillDateField('form', 'name', value) with three arguments, or six when a date
			// exists; value is the raw input text encoded as a quoted JS string, or the bare
			// literal null when the editor holds no input text.
			System.Text.StringBuilder onLoadScript = new System.Text.StringBuilder("fillDateField('");
			onLoadScript.Append(iDocumentWriter.getFormName());
			onLoadScript.Append("', '");
			onLoadScript.Append(name);
			onLoadScript.Append("', ");
			if (editor._internalGetInputValue() == null)
				onLoadScript.Append("null");
			else {
				onLoadScript.Append("'");
				onLoadScript.Append(CATHTMLUtilities.encodeAsJsStringInHTML(editor._internalGetInputValue()));
				onLoadScript.Append("'");
			}
			// The year is kept as an offset from 1900, so 124 is sent as 2024; day and month are
			// passed exactly as getDate and getMonth return them.
			if (date != null) {
				onLoadScript.Append(", ");
				onLoadScript.Append(date.getDate());
				onLoadScript.Append(", ");
				onLoadScript.Append(date.getMonth());
				onLoadScript.Append(", ");
				onLoadScript.Append(1900 + date.getYear());
			}
			onLoadScript.Append(");");
			iDocumentWriter.addBodyEventHandler("onLoad", onLoadScript.ToString());

			// The onKeyDown handler must be written before the tag is closed, because it is an
			// attribute of the input.
			CATButton defaultButton = CATTextField_html.getDefaultButton(editor);
			if (defaultButton != null)
				iDocumentWriter.write(System.String.Concat(" onKeyDown=\"activateButtonOnReturn(event, '", iRenderer.getName(defaultButton), "', '", iDocumentWriter.getFormName(), "');\""));
			iDocumentWriter.writeln(">");
			// Enabled editors get the OK calendar icon wired to editDate(event, form, name);
			// disabled ones get the disabled icon with no script. Both buttons are named
			// "CALENDAR@" plus the field name.
			if (editor.getEnable()) {
				System.String iconURI = iRenderer.getIconURI("CalendarOK.gif");
				System.String script = System.String.Concat(System.String.Concat(System.String.Concat(System.String.Concat("editDate(event,'", iDocumentWriter.getFormName()), "','"), name), "')");
				CATButton_html.renderClickImage(iRenderer, iDocumentWriter, iconURI, null, System.String.Concat("CALENDAR@", name), script, false, null, true);
			} else {
				System.String disabledIconURI = iRenderer.getIconURI("CalendarD.gif");
				CATButton_html.renderClickImage(iRenderer, iDocumentWriter, disabledIconURI, null, System.String.Concat("CALENDAR@", name), null, false, null, true);
			}
		}

		/// <summary>
		/// The posted field text goes to the editor unparsed, together with the notification list.
		/// </summary>
		override public void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
			((CATDateEditor)iDialog)._internalSetInputValue(iNotifications, iMessage);
		}

		/// <summary>
		/// Measures maxLength 'X' characters in the theme font, caps the width at 10 pixels per
		/// character, then adds the border and the icon. For example, maxLength 10 measured at 85
		/// wide gives min(85, 100) + 6 + 18 = 109.
		/// </summary>
		override public CATSize computeSize(CATDialog iDialog)
		{
			com.quavanex.catjsystem.CATDateFormat dateFormat = iDialog.getSession().getDateFormat(0);
			System.Int32 maxLength = dateFormat.getMaxLength();

			com.quavanex.catjdialog.theme.CATTheme theme = CATHTMLTheme.getTheme(iDialog);
			com.quavanex.catjdialog.theme.CATIFont font = theme.getFont("Font");
			System.Text.StringBuilder sample = new System.Text.StringBuilder(maxLength);
			System.Int32 index;
			for (index = 0; index < maxLength; index++)
				sample.Append('X');
			CATSize size = font.getStringDimension(sample.ToString());
			size.w = System.Math.Min(size.w, 10 * maxLength);
			size.w += 6; // Border
			size.w += 18; // Icon
			size.h += 6; // Border

			return size;
		}
		/// <summary>
		/// Emits the globals dateOKIconURI, dateKOIconURI, DayNames (ShortDay.0 to ShortDay.6),
		/// SundayIndex, MonthNames (Month.0 to Month.11), CalendarCommands and CalDateFormat from
		/// the session's "Calendar" catalog.
		/// </summary>
		void writeCalendarInitScript(CATHTMLDocumentWriter iDocumentWriter, com.quavanex.catjsystem.CATSession iSession, CATHTMLRenderer iRenderer)
		{
			if (iDocumentWriter.isScriptWritten("CalendarInit"))
				return;
			System.Text.StringBuilder script = new System.Text.StringBuilder();
			script.Append("<script language=Javascript>\n");

			System.String okIconURI = iRenderer.getIconURI("CalendarOK.gif");
			System.String koIconURI = iRenderer.getIconURI("CalendarKO.gif");
			script.Append(System.String.Concat(System.String.Concat("var dateOKIconURI = \"", okIconURI), "\";\n"));
			script.Append(System.String.Concat(System.String.Concat("var dateKOIconURI = \"", koIconURI), "\";\n"));

			java.util.Properties catalog = iSession.getMessageCatalog().getCatalog("Calendar");
			script.Append("var DayNames = [");
			System.Int32 day;
			for (day = 0; day < 7; day++) {
				if (day > 0)
					script.Append(", ");
				script.Append('"');
				System.String dayName = catalog.getProperty(System.String.Concat("ShortDay.", day));
				script.Append(com.quavanex.catjsystem.CATUtilities.encodeToJsString(dayName));
				script.Append('"');
			}
			script.Append("];\n");
			// SundayIndex is inserted without quotes, so the catalog value ends up in the script
			// as a bare JavaScript expression.
			script.Append("var SundayIndex = " + ((java.util.Hashtable)catalog).get("SundayIndex") + ";\n");
			script.Append("var MonthNames = [");
			System.Int32 month;
			for (month = 0; month < 12; month++) {
				if (month > 0)
					script.Append(", ");
				script.Append('"');
				script.Append(com.quavanex.catjsystem.CATUtilities.encodeToJsString(catalog.getProperty(System.String.Concat("Month.", month))));
				script.Append('"');
			}
			script.Append("];\n");
			// The four labels are written in a fixed order: previous year, previous month, next
			// month, next year.
			script.Append("var CalendarCommands = [");
			script.Append('"');
			script.Append(CATHTMLUtilities.encodeAsJsStringInHTML(catalog.getProperty("PrevYear")));
			script.Append('"');
			script.Append(", ");
			script.Append('"');
			script.Append(CATHTMLUtilities.encodeAsJsStringInHTML(catalog.getProperty("PrevMonth")));
			script.Append('"');
			script.Append(", ");
			script.Append('"');
			script.Append(CATHTMLUtilities.encodeAsJsStringInHTML(catalog.getProperty("NextMonth")));
			script.Append('"');
			script.Append(", ");
			script.Append('"');
			script.Append(CATHTMLUtilities.encodeAsJsStringInHTML(catalog.getProperty("NextYear")));
			script.Append('"');
			script.Append("];\n");

			// Uses the same date format 0 as render, so the title hint and CalDateFormat show the
			// same pattern.
			System.String pattern = iSession.getDateFormat(0).toPattern();
			script.Append(System.String.Concat(System.String.Concat("var CalDateFormat = \"", com.quavanex.catjsystem.CATUtilities.encodeToJsString(pattern)), "\";\n"));

			script.Append("</script>\n");
			iDocumentWriter.writeScript("CalendarInit", script.ToString());
		}
	}
}
