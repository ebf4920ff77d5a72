/*
 * Renders a logout button as a clickable image. The images come from the "Button" image generator,
 * which the constructor creates. render emits a script function STLogout, then either an active
 * image whose click runs STLogout and navigates to the "logout" servlet URI, or a disabled image.
 * translateMessage activates the button unless the posted value is still "NotActivated".
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
namespace com.quavanex.catjdialog.catjdghtml
{
	/// <summary>
	/// Equivalent of the orginal java class ..\CATJdgHTML\classes\CATLogoutButton_html.java
	/// </summary>

	public class CATLogoutButton_html : CATHTMLWidgetRenderer
	{
		/// <summary>
		/// Image generator used by render and computeSize; it is set in the constructor before
		/// either can run.
		/// </summary>
		public CATSimpleImageGenerator _ig;

		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
		{
			CATButton cb = (CATButton)iDialog;
			// Images are generated at the size of the assigned position.
			CATSize catsize = new CATSize(iPosition.w, iPosition.h);
			iWriter.write("<SCRIPT>");
			iWriter.write(" function STLogout()");
			iWriter.write(" {");
			// STLogout calls STLinksLogout only when the page defines it as a function, so pages
			// without it do not fail.
			iWriter.write(" \tif (typeof STLinksLogout==\"function\")");
			iWriter.write("  \t\tSTLinksLogout();");
			iWriter.write(" }");

			iWriter.write("</SCRIPT>");
			String name = iRenderer.getName(iDialog);
			String tooltip = cb.getTooltip();	
			// Falls back to the title when no tooltip is set.
			if(tooltip == null)
				tooltip = cb.getTitle();
			if(cb.getEnable())
			{
				// Hidden field starts as "NotActivated". translateMessage ignores that value, so
				// only a changed value activates the button.
				iWriter.addHiddenInput(name, "NotActivated");
				String normalImageUri = _ig.getImageURI(cb, catsize, "Normal", cb.getTitle());
				String highlightImageUri = _ig.getImageURI(cb, catsize, "Highlight", cb.getTitle());
				// Runs the page hook first, then navigates to the session's logout URI.
				String onClickCode = "STLogout(); window.navigate('" + CATServletManager.getURI(cb.getSession(), "logout") + "');";
				CATButton_html.renderClickImage(iRenderer, iWriter, normalImageUri, highlightImageUri, "BUTTON@" + name, onClickCode,
					true, tooltip, false);
			} else
			{
				String disabledImageUri = _ig.getImageURI(cb, catsize, "Disabled", cb.getTitle());
				// Disabled state passes no highlight image and no click code.
				CATButton_html.renderClickImage(iRenderer, iWriter, disabledImageUri, null, "BUTTON@" + name, null, false, tooltip, false);
			}
		}

		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
		{
			CATButton cb;

			// A null message is not ignored: it falls through and activates the button.
			if((iMessage != null) && (iMessage.Equals("NotActivated")))
				return;
			cb = (CATButton) iDialog;
			cb._internalActivate(iNotifications);
		}

		public override CATSize computeSize(CATDialog iDialog)
		{
			CATButton cb = (CATButton)iDialog;
			// The size is the generated "Normal" image size for the title, not the position size.
			return _ig.getImageSize(cb, "Normal", cb.getTitle());
		}

		public CATLogoutButton_html()
		{
			_ig = CATSimpleImageGenerator.get("Button");
		}
	}
}
