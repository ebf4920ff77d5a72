/*
 * Renders an option panel as HTML: an optional help link followed by the panel's single embedded
 * content widget. render and computeSize agree on height because render takes off the help label's
 * height that computeSize adds.
 */
using System;
namespace com.quavanex.catjdialog.catjdghtml
{
    using com.quavanex.catjdialog.theme;

	public class CATOptionPanel_html : CATHTMLWidgetRenderer
{

	public CATSimpleImageGenerator _ig;

	public CATOptionPanel_html()
	{
		_ig = CATSimpleImageGenerator.@get("Button");
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="iMessageEx">
	/// 
	/// @roseuid 361E5C6F0144
	/// </param>
	public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx)
	{
	}

	/// <summary>
	/// Renders the component to the stream.
	/// </summary>
	/// <param name="iPosition">
	/// 
	/// @roseuid 361E5C6F0167
	/// </param>
	public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
	{
		CATOptionPanel widget = (CATOptionPanel) iDialog;
		CATTheme theme = CATHTMLTheme.getTheme(widget);
		
		// --- Write HELP
		String helpURL = CATDialogFrame_html.getHelp(iDialog);
		if (helpURL!=null)
		{
			String helpLabel = CATDialogFrame_html.getHelpLabel(iDialog);
			CATIFont helpFont = theme.getFont("Font");
			CATSize helpDim = helpFont.getStringDimension(helpLabel);
			// The help line's height is taken off the available height before the content is
			// rendered below it.
			iPosition.h -= helpDim.h;
			iWriter.write("<A class=Link");
			iWriter.write(" TARGET=HELP HREF='" + helpURL + "'>");
			iWriter.write(helpLabel);
			iWriter.write("</A>");
			iWriter.write("<BR>");
		}
		
		// draw embedded widget
		if (widget.getContent()!=null)
			iRenderer.render(iWriter, widget.getContent(), new CATRect(0, 0, iPosition.w, iPosition.h));
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="iDialog">
	/// 
	/// @roseuid 361E5C6E029D
	/// </param>
	public override CATSize computeSize(CATDialog iDialog)
	{
		CATOptionPanel widget = ((CATOptionPanel) iDialog);
		CATTheme theme = CATHTMLTheme.getTheme(widget);
		// Without content the size starts at 0 by 0, so only the help line, if there is one, adds
		// height and the width stays 0.
		CATSize size = new CATSize(0, 0);
		if (widget.getContent()!=null)
			size = getSize(widget.getContent());
		
		CATIFont helpFont = theme.getFont("Font");
		
		// --- Write HELP
		String helpURL = CATDialogFrame_html.getHelp(iDialog);
		if (helpURL!=null)
		{
			String helpLabel = CATDialogFrame_html.getHelpLabel(iDialog);
			CATSize helpDim = helpFont.getStringDimension(helpLabel);
			// Adding the label height here matches the amount render subtracts before placing the
			// content.
			size.h += helpDim.h;
		}
		
		return size;
	}
	}
}
