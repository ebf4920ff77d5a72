/*
 * Renders a dialog frame as nested HTML tables: a top row with optional help and option links, a
 * title shown as a banner image or skin text, the toolbar and buttons, then the frame content.
 * Posted "Option/" and "Toolbar/" messages are mapped back to actions. render asks the overridable
 * hooks in turn (isPacked, the get*Size methods, isTitleNeeded and the render* methods), so a
 * subclass such as the dialog box changes the layout by overriding them. The class is also an
 * image generator registered with CATDrawServlet, which draws the title banner whose URI the title
 * cell points to. Links and toolbar items post through a hidden input named after the frame, and
 * translateMessage strips their prefix before acting.
 */
using System;
using System.Runtime.Remoting;
using System.IO;
using com.ms.win32;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.dll;
using com.ms.com;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
namespace com.quavanex.catjdialog.catjdghtml {
	[JavaInterfaces("1;com/quavanex/catjdialog/catjdghtml/CATIImageGenerator;")]
	public class CATDialogFrame_html : CATHTMLWidgetRenderer, CATIImageGenerator {
		/// <summary>
		/// Image generator fetched under the key "Button" when the renderer is constructed.
		/// </summary>
		[JavaFlags(4)]
		public CATSimpleImageGenerator _ig;

		/// <summary>
		/// Registers this instance with CATDrawServlet; renderTitle later asks that servlet for an
		/// image URI with this as the generator, which is then drawn through drawImage and
		/// getImageSize.
		/// </summary>
		public CATDialogFrame_html()
		{
			this._ig = CATSimpleImageGenerator.get("Button");
			CATDrawServlet.register(this);
		}

		override public void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
			// Null messages and messages with neither prefix are ignored. "Option/" is 7
			// characters and "Toolbar/" is 8, so "Toolbar/Save" yields "Save". An option is
			// stacked on the document manager as the "CATJadOptions" command with the option as
			// argument.
			if (iMessage == null)
				return;
			if (iMessage.StartsWith("Option/")) {
				System.String option = iMessage.Substring(7);
				CATDocumentManager.getDocumentManager(iDialog).stack("CATJadOptions", option);
			}
			else
				if (iMessage.StartsWith("Toolbar/")) {
					System.String toolbarItem = iMessage.Substring(8);
					((CATDialogFrame)iDialog)._internalActivateToolbar(iNotifications, toolbarItem);
				}
		}

		[JavaFlags(4)]
		virtual public System.Boolean isTitleNeeded(CATHTMLRenderer iRenderer, CATDialogFrame iFrame)
		{
			// The title is hidden only when all of these hold: the session type is 2, the document
			// manager has no parent, and the renderer's frame has no opener. computeSize passes a
			// null renderer, so only the first two tests decide there.
			CATHTMLSessionManager sessionManager = (CATHTMLSessionManager)CATSessionManager.getSessionManager(iFrame.getSession());
			if (sessionManager.getSessionType() != 2)
				return true;
			CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(iFrame);
			if (documentManager.getParent() != null)
				return true;
			if (iRenderer != null && iRenderer.getFrame().getOpener() != null)
				return true;
			return false;
		}

		[JavaFlags(4)]
		virtual public CATSize getLinksSize(CATDialogFrame dialog)
		{
			// Returns null when neither a help link nor an option link exists. Each label is 5
			// pixels wider than its text. When both exist, heights add, because the links are
			// stacked, and the width is the larger: help 40x12 and option 60x12 give 45x12 and
			// 65x12, so the result is 65x24.
			CATSize size = null;
			com.quavanex.catjdialog.theme.CATTheme theme = CATHTMLTheme.getTheme(dialog);
			com.quavanex.catjdialog.theme.CATIFont font = theme.getFont("Font");
			System.String help = getHelp(dialog);
			if (help != null) {
				System.String helpLabel = getHelpLabel(dialog);
				CATSize helpSize = font.getStringDimension(helpLabel);
				helpSize.w = helpSize.w + 5;
				size = helpSize;
			}
			System.String option = getOption(dialog);
			if (option != null) {
				System.String optionLabel = getOptionLabel(dialog);
				CATSize optionSize = font.getStringDimension(optionLabel);
				optionSize.w = optionSize.w + 5;
				if (size != null) {
					size.h = size.h + optionSize.h;
					if (size.w < optionSize.w)
						size.w = optionSize.w;
				} else
					size = optionSize;
			}
			return size;
		}
		[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
		virtual public void renderLinks(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialogFrame dialog, CATSize iSize)
		{
			// The help link opens in the browser window named HELP. The option link clicks through
			// submitHidden on a hidden input named after the frame, posting "Option/" plus the
			// option, which translateMessage turns into the "CATJadOptions" command.
			System.String help = getHelp(dialog);
			if (help != null) {
				System.String helpLabel = getHelpLabel(dialog);
				iWriter.write("<A class=Link TARGET=HELP HREF='");
				iWriter.write(help);
				iWriter.write("'>");
				iWriter.write(helpLabel);
				iWriter.write("</A>");
			}
			System.String option = getOption(dialog);
			if (option != null) {
				System.String optionLabel = getOptionLabel(dialog);
				// The line break before the option link matches the stacked heights summed in
				// getLinksSize.
				iWriter.write("<BR>");
				System.String inputName = iRenderer.getName(dialog);
				iWriter.addHiddenInput(inputName, "");
				iWriter.write("<A class=Link");
				iWriter.write(" HREF=#");
				iWriter.write(" onClick=\"return submitHidden('");
				iWriter.write(inputName);
				iWriter.write("','Option/");
				iWriter.write(option);
				iWriter.write("','");
				iWriter.write(iWriter.getFormName());
				iWriter.write("');\"");
				iWriter.write(">");
				iWriter.write(optionLabel);
				iWriter.write("</A>");
			}
		}

		[JavaFlags(4)]
		virtual public CATSize getTitleSize(CATDialogFrame dialog)
		{
			// The title is passed as the single-element argument array that getImageSize and
			// drawImage read at index 0.
			System.String[] args = new System.String[] { dialog.getTitle() };
			com.quavanex.catjdialog.theme.CATTheme theme = CATHTMLTheme.getTheme(dialog);
			return getImageSize(theme, args);
		}
		[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
		virtual public void renderTitle(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialogFrame dialog, CATSize iSize)
		{
			// Depending on CATPosition.isLooseConstr(null), the title is written either as HTML
			// text with the "Banner" skin or as an image URI that CATDrawServlet resolves through
			// this generator, at the given size and with the title as argument.
			if (CATPosition.isLooseConstr(null))
				CATHTMLUtilities.renderTextSkin(iRenderer, iWriter, dialog, dialog.getTitle(), "Banner");
			else {
				iWriter.write("<IMG border=0 src='");
				System.String[] args = new System.String[] { dialog.getTitle() };
				iWriter.write(CATDrawServlet.getImageURI(dialog, this, iSize, args));
				iWriter.write("'>");
			}
		}

		[JavaFlags(4)]
		virtual public CATSize getToolbarSize(CATDialogFrame dialog)
		{
			// Null means "no toolbar", which render uses to leave out the toolbar row. The display
			// policy comes from a fresh setting over the session environment; renderToolbar
			// computes it the same way, so the measured and rendered toolbars agree.
			if (dialog.getToolbar() == null)
				return null;
			com.quavanex.catjsystem.CATSetting setting = new com.quavanex.catjsystem.CATSetting(dialog.getSession().getEnv(), false);
			System.Int32 policy = CATJDialogPrefs.getToolbarDisplayPolicy(setting);
			return CATToolbar_html.getToolbarSize(dialog, dialog.getToolbar(), policy, false, "Toolbar");
		}
		[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
		virtual public void renderToolbar(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialogFrame dialog, CATSize iSize)
		{
			if (dialog.getToolbar() == null)
				return;
			// A hidden input named after the frame carries the clicked item; ToolbarScriptRenderer
			// builds each item's onclick so it posts "Toolbar/" plus the item back to
			// translateMessage.
			System.String inputName = iRenderer.getName(dialog);
			iWriter.addHiddenInput(inputName, "");
			com.quavanex.catjsystem.CATSetting setting = new com.quavanex.catjsystem.CATSetting(dialog.getSession().getEnv(), false);
			System.Int32 policy = CATJDialogPrefs.getToolbarDisplayPolicy(setting);
			CATRect rect = new CATRect(0, 0, iSize.w, iSize.h);
			CATToolbar_html.renderToolbar(iRenderer, iWriter, dialog, dialog.getToolbar(), rect, policy, false, true, new ToolbarScriptRenderer(inputName, iWriter.getFormName()), "Toolbar");
		}

		/// <summary>
		/// The base returns 0x0 rather than null, so render still emits an empty right-aligned
		/// button cell and never takes the content-only branch; only an override that returns null
		/// removes the button cell.
		/// </summary>
		[JavaFlags(4)]
		virtual public CATSize getButtonsSize(CATDialogFrame dialog)
		{
		    return new CATSize(0, 0);
		}

		[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
		virtual public void renderButtons(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialogFrame dialog, CATSize iSize)
		{
		}

		/// <summary>
		/// Unpacked frames fill the position given to them; CATDialogBox overrides this with the
		/// box's own flag.
		/// </summary>
		[JavaFlags(4)]
		virtual public System.Boolean isPacked(CATDialogFrame dialog)
		{
			return false;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		override public void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
		{

			CATDialogFrame frame = (CATDialogFrame)iDialog;

			/* ------------------------------------------------------------------------
			 * Frame title
			 * ------------------------------------------------------------------------ */
			iWriter.writeInHeader("<title>");
			iWriter.writeInHeader(frame.getTitle());
			iWriter.writeInHeader("</title>\n");

			// Packing turns off both fill flags and wraps everything in two centered tables. The
			// indent added here is removed, and those tables are closed, by the matching isPacked
			// test at the end.
			System.Boolean fillWidth = CATPosition.isHJustOrUnk(iPosition);
			System.Boolean fillHeight = CATPosition.isVJustOrUnk(iPosition);
			if (isPacked(frame)) {
				fillWidth = false;
				fillHeight = false;
				iWriter.writeln("<table class=PackedFrame border=0 cellpadding=0 cellspacing=0 width='100%' height='100%'><tr height='100%'><td width='100%' align=center valign=middle>");
				iWriter.writeln("<table class=InsideFrame cellspacing=2 border=0 cellpadding=0><tr><td>");
				iWriter.addIndent();
			}

			CATSize toolbarSize = getToolbarSize(frame);
			CATSize buttonsSize = getButtonsSize(frame);
			System.Boolean titleNeeded = isTitleNeeded(iRenderer, frame);
			// With no title, no toolbar and no buttons, the content is rendered directly at full
			// size with no surrounding table.
			if (!titleNeeded && toolbarSize == null && buttonsSize == null)
				iRenderer.render(iWriter, frame.getContent(), new CATPosition(0, 0, iPosition.w, iPosition.h, 3));
			else {
				iWriter.write("<TABLE cellspacing=0 cellpadding=0");
				if (fillWidth)
					iWriter.write(" width='100%'");
				if (fillHeight)
					iWriter.write(" height='100%'");
				iWriter.write(">");

				iWriter.writeln("<TR><TD>");
				iWriter.addIndent();
				iWriter.write("<TABLE cellspacing=0 cellpadding=0 width='100%' height='100%'><TR>");
				// The title cell gets the position width minus the links and toolbar widths, but
				// never less than the title's own width; its height is the largest of the three.
				// For example, 600 - 65 - 200 = 335, which beats a 150-wide title image.
				if (titleNeeded == true) {
					CATSize titleSize = getTitleSize(frame);
					CATSize linksSize = getLinksSize(frame);
					System.Int32 titleWidth = iPosition.w;
					if (linksSize != null) {
						titleWidth = titleWidth - linksSize.w;
						titleSize.h = System.Math.Max(titleSize.h, linksSize.h);
					}
					if (toolbarSize != null) {
						titleWidth = titleWidth - toolbarSize.w;
						titleSize.h = System.Math.Max(titleSize.h, toolbarSize.h);
					}
					titleSize.w = System.Math.Max(titleSize.w, titleWidth);
					if (linksSize != null) {
						iWriter.write(System.String.Concat("<TD width='", linksSize.w + "' align=left valign=top>"));
						renderLinks(iRenderer, iWriter, frame, linksSize);
						iWriter.write("</TD>");
					}
					iWriter.write("<TD valign=top width='100%'>");
					renderTitle(iRenderer, iWriter, frame, titleSize);
					iWriter.write("</TD>");
				} else
					if (frame.getToolbar() != null) {
						iWriter.writeln("<TD width='100%'>");
						iWriter.addIndent();
						renderToolbar(iRenderer, iWriter, frame, toolbarSize);
						iWriter.removeIndent();
						iWriter.writeln("</TD>");
					}
				// The buttons cell stays right-aligned at the end of the top row.
				if (buttonsSize != null) {
					iWriter.write("<TD align=right valign=top>");
					renderButtons(iRenderer, iWriter, frame, buttonsSize);
					iWriter.write("</TD>");
				}
				iWriter.writeln("</TR></TABLE>");
				iWriter.removeIndent();
				iWriter.writeln("</TD></TR>");

				// Second row, for the toolbar under the title; it is reached only when the title
				// took the top row.
				if (titleNeeded == true && frame.getToolbar() != null) {
					iWriter.writeln("<TR><TD width='100%'>");
					iWriter.addIndent();
					renderToolbar(iRenderer, iWriter, frame, toolbarSize);
					iWriter.removeIndent();
					iWriter.writeln("</TD></TR>");
				}

				// The content row takes the remaining height, but the content is still given the
				// full position width and height, not reduced by the rows above it.
				if (frame.getContent() != null) {
					iWriter.writeln("<TR><TD width='100%' height='100%' valign=top>");
					iRenderer.render(iWriter, frame.getContent(), new CATPosition(0, 0, iPosition.w, iPosition.h, 3));
					iWriter.writeln("</TD></TR>");
				}
				iWriter.writeln("</TABLE>");
			}
			if (isPacked(frame)) {
				iWriter.removeIndent();
				iWriter.writeln("</td></tr></table>");
				iWriter.writeln("</td></tr></table>");
			}
		}

		/// <summary>
		/// Width is title image plus widest link plus buttons width, and only the title image
		/// height counts. Content then widens the result to its own width and adds its height. For
		/// example, title 150x20, links 65 and buttons 80 give 295x20; content of 400x300 makes it
		/// 400x320. Without a title, only the content counts.
		/// </summary>
		override public CATSize computeSize(CATDialog iDialog)
		{
			CATDialogFrame frame = (CATDialogFrame)iDialog;
			CATTheme theme = CATHTMLTheme.getTheme(frame);

			CATSize size = new CATSize(0, 0);
			if (isTitleNeeded(null, frame)) {
				size = getImageSize(theme, new System.String[] { frame.getTitle() });
				CATIFont font = theme.getFont("Font");
				System.Int32 linksWidth = 0;
				if (getHelp(iDialog) != null) {
					System.String helpLabel = getHelpLabel(iDialog);
					CATSize helpSize = font.getStringDimension(helpLabel);
					helpSize.w = helpSize.w + 5;
					if (helpSize.w > linksWidth)
						linksWidth = helpSize.w;
				}
				if (getOption(iDialog) != null) {
					System.String optionLabel = getOptionLabel(iDialog);
					CATSize optionSize = font.getStringDimension(optionLabel);
					optionSize.w = optionSize.w + 5;
					if (optionSize.w > linksWidth)
						linksWidth = optionSize.w;
				}
				size.w = size.w + linksWidth;
				size.w = size.w + getButtonsSize(frame).w;
			}
			if (frame.getContent() != null) {
				CATSize contentSize = this.getSize(frame.getContent());
				size.w = System.Math.Max(size.w, contentSize.w);
				size.h = size.h + contentSize.h;
			}
			return size;
		}

		/// <summary>
		/// Called by CATDrawServlet to paint the banner. It uses the same skin and font as
		/// getImageSize, so the drawn text fits the size computed for it.
		/// </summary>
		virtual public void drawImage(CATTheme iTheme, CATIGraphicContext iGC, CATSize iSize, System.String[] iArgs)
		{
			CATDrawServlet.drawText(iGC, iTheme.getSkin("Banner.Background"), iTheme.getFont("Banner.Font"), iTheme.getColor("Banner.Text"), iArgs[0], iSize);
		}

		virtual public CATSize getImageSize(CATTheme iTheme, System.String[] iArgs)
		{
			return CATDrawServlet.getTextSize(iTheme.getSkin("Banner.Background"), iTheme.getFont("Banner.Font"), iArgs[0]);
		}

		virtual public System.String getName()
		{
			return "DF";
		}

		/// <summary>
		/// Returns null when the dialog has no message catalog or the session environment has no
		/// "CATJdgCmdDesc" server. getOption, getHelpLabel and getOptionLabel below make the same
		/// two checks. The help URL and the option depend on the catalog, while both labels depend
		/// only on the session.
		/// </summary>
		[JavaFlags(12)]
		public static System.String getHelp(CATDialog iDialog)
		{
			if (CATPrivate.getMessageCatalog(iDialog) == null)
				return null;
			CATCommandDescriptionServer server = (CATCommandDescriptionServer)com.quavanex.catjsystem.CATServerManager.getServer(iDialog.getSession().getEnv(), "CATJdgCmdDesc");
			if (server == null)
				return null;
			return server.getHelpURL(iDialog.getSession(), CATPrivate.getMessageCatalog(iDialog));
		}
		[JavaFlags(12)]
		public static System.String getOption(CATDialog iDialog)
		{
			if (CATPrivate.getMessageCatalog(iDialog) == null)
				return null;
			CATCommandDescriptionServer server = (CATCommandDescriptionServer)com.quavanex.catjsystem.CATServerManager.getServer(iDialog.getSession().getEnv(), "CATJdgCmdDesc");
			if (server == null)
				return null;
			return server.getOption(iDialog.getSession(), CATPrivate.getMessageCatalog(iDialog));
		}
		[JavaFlags(12)]
		public static System.String getHelpLabel(CATDialog iDialog)
		{
			if (CATPrivate.getMessageCatalog(iDialog) == null)
				return null;
			CATCommandDescriptionServer server = (CATCommandDescriptionServer)com.quavanex.catjsystem.CATServerManager.getServer(iDialog.getSession().getEnv(), "CATJdgCmdDesc");
			if (server == null)
				return null;
			return server.getHelpLabel(iDialog.getSession());
		}
		[JavaFlags(12)]
		public static System.String getOptionLabel(CATDialog iDialog)
		{
			if (CATPrivate.getMessageCatalog(iDialog) == null)
				return null;
			CATCommandDescriptionServer server = (CATCommandDescriptionServer)com.quavanex.catjsystem.CATServerManager.getServer(iDialog.getSession().getEnv(), "CATJdgCmdDesc");
			if (server == null)
				return null;
			return server.getOptionLabel(iDialog.getSession());
		}

		[JavaInterfaces("1;com/quavanex/catjdialog/catjdghtml/CATHTMLUtilities+ScriptRenderer;")]
		[JavaFlags(42)]
		private class ToolbarScriptRenderer : CATHTMLUtilities.ScriptRenderer {
			private System.String _inputName;
			private System.String _formName;
			public ToolbarScriptRenderer(System.String iInputName, System.String iFormName)
			{
				this._inputName = iInputName;
				this._formName = iFormName;
			}
			virtual public System.String getScript(System.String iMenuItem)
			{
				return System.String.Concat(System.String.Concat(System.String.Concat(System.String.Concat(System.String.Concat(System.String.Concat("return submitHidden('", this._inputName), "','Toolbar/"), iMenuItem), "','"), this._formName), "');");
			}
			/// <summary>
			/// ObjectImpl.clone runs first, so a CloneNotSupportedException from it stops the copy;
			/// otherwise a shallow member copy is returned.
			/// </summary>
			[JavaFlags(4227076), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public new virtual System.Object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			override public System.String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
