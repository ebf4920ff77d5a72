/*
 * Renders an LCACommandContainer as HTML: a title bar with a command selector and action links or
 * icons, an optional toolbar and button row, and a scrolling div that holds the active command's
 * content. Page actions post coded strings such as "Kill/" plus a name through one hidden action
 * input, and the selector posts a command name; translateMessage decodes these into calls on the
 * container. computeSize adds up the same parts to report the size needed. The static fields set
 * title bar height and label truncation, and every rendering shares them.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;
using java.util;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBJdialog.portal.html
{
	public partial class LCACommandContainer_html : CATHTMLWidgetRenderer
	{
		/// <summary>
		/// Lower bound for the title bar height: render and computeSize both use the larger of this
		/// value and the skin's preferred height.
		/// </summary>
		private static int MinTitleBarHeight;
		/// <summary>
		/// Longest command title shown whole: computeCommandLabel shortens longer titles, and it
		/// caps the width of the drop-down text field. render calls loadRenderingProperties only
		/// while this is still -1.
		/// </summary>
		private static int MaxNameLength;
		/// <summary>
		/// Its sign picks where computeCommandLabel cuts a long title: a positive value keeps that
		/// many leading characters, and zero or a negative value keeps its absolute value as
		/// trailing characters.
		/// </summary>
		private static int TruncationPolicy;

		// ------------------------------------------------------------------
		// @exclude Extends parent
		// ------------------------------------------------------------------
		public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, CATDialog iDialog, CATRect iPosition)
		{
			// A dialog that is not an LCACommandContainer throws on this cast.
			LCACommandContainer widget = (LCACommandContainer) iDialog;
			string theme_path = "Theme_"+CATTheme.getThemeName(widget);
			CATTheme theTheme = CATHTMLTheme.getTheme(widget);
			string inputName = iRenderer.getName(widget);
			// we relaunch the render upon change of selection
			widget.addCallback(CATPrivate._refreshSelection,iRenderer,"onInternalChange",null);

			CATDialog cmd = widget.getActiveCommand();
			// With no active command, only the work area script and an empty full-size table are
			// written, so no title bar, selector or action input exists for this render.
			if (cmd == null) // empty container
			{
				LCAWorkArea_html.renderWorkAreaScript(false, iRenderer, iDocumentWriter, widget);
				iDocumentWriter.writeln("<table width='100%' height='100%' border=0 cellspacing=0 cellpadding=0>");
				iDocumentWriter.write("<tr>");
				iDocumentWriter.write("<td align=middle valign=middle>");
				iDocumentWriter.write("&nbsp;");
				iDocumentWriter.write("</td>");
				iDocumentWriter.write("</tr>");
				iDocumentWriter.write("</table>");
				return;
			}

			// This check runs after the empty case returns, so the truncation settings are only
			// looked at when a title bar with labels is drawn.
			if (MaxNameLength == -1)
				loadRenderingProperties(widget.getSession());

			bool isClosable = widget.isClosable(cmd.getName());
			CATDialog contents = cmd;
			// Container dialogs put their inner content in the body, while the outer command still
			// supplies the name, buttons and toolbar.
			if (cmd is CATIContainerDialog)
				contents = ((CATIContainerDialog)cmd).getContent();
			CATDialog buttons = null;
			if (cmd is CATICmdButtons)
			{
				buttons = ((CATICmdButtons)cmd).getCmdButtons();
				// Buttons whose parent dialog box has style 3 are left out of this container's
				// button row.
				if (buttons != null && (buttons.getParent() is CATDialogBox) &&
					((CATDialogBox)buttons.getParent()).getStyle() == 3)
					buttons = null;
			}
			CATMenuModel toolbar = null;
			if (cmd is CATIToolbarHolder)
				toolbar = ((CATIToolbarHolder)cmd).getToolbar();

			// Every browser type except 5 gets the floating layout, which nests the title bar in
			// its own table. Type 5 puts the title cells straight into the outer table and uses
			// colspan to line up the later rows.
			bool bFloating = (iRenderer.getBrowser().getType() == 5 ? false : true);

			CATSkin theSkin = theTheme.getSkin("Portal.TitleBar.Background");
			CATRect theMargins = theSkin.getMargins();
			// Example: a skin preferred height of 18 and a MinTitleBarHeight of 24 give a title
			// bar 24 high; render subtracts the same value from iPosition before it renders the
			// contents.
			int theHeight = java.lang.Math.max(theSkin.getPreferredSize().h,MinTitleBarHeight);
			// Counts the title bar cells, from 2 to 4 depending on the margins. In the
			// non-floating layout this count becomes the colspan of the toolbar row and the
			// content row.
			int theSpan = 0;

			iDocumentWriter.write("<table");
			iDocumentWriter.write(" cellspacing=0 cellpadding=0 width='100%' height='100%'>");
			iDocumentWriter.writeln("<tr>");
			if (bFloating)
			{
				iDocumentWriter.writeln("<td width='100%'>");
				iDocumentWriter.addIndent();
				iDocumentWriter.write("<table");
				iDocumentWriter.write(" cellspacing=0 cellpadding=0 width='100%'>");
				iDocumentWriter.writeln("<tr>");
			}

			// A margin cell is written only when the skin has a positive margin on that side, and
			// each one adds one to theSpan.
			if (theMargins.x > 0)
			{
				iDocumentWriter.write("<td");
				iDocumentWriter.write(" class=PortletTitleBar");
	            iDocumentWriter.write(" width=");
	            iDocumentWriter.write(""+theMargins.x);
	            iDocumentWriter.write(" height=");
	            iDocumentWriter.write(""+theHeight);
				iDocumentWriter.writeln(">&nbsp;</td>");
				theSpan++;
			}

			iDocumentWriter.write("<td nowrap width='100%'");
			iDocumentWriter.write(" class=PortletTitleBar");
			iDocumentWriter.write(" align=left");
	        iDocumentWriter.write(" height=");
	        iDocumentWriter.write(""+theHeight);
			iDocumentWriter.write(">");
			renderPortletSelector(iRenderer,iDocumentWriter,widget);
			iDocumentWriter.writeln("</td>");
			theSpan++;

			// Every action link and icon writes its coded value into this one hidden input through
			// submitHidden; the "&Action" suffix matches the "Action" case in translateMessage.
			string actionName = inputName+"&Action";
			iDocumentWriter.addHiddenInput(actionName,null);

			iDocumentWriter.write("<td nowrap");
			iDocumentWriter.write(" class=PortletTitleBar");
			iDocumentWriter.write(" align=right");
	        iDocumentWriter.write(" height=");
	        iDocumentWriter.write(""+theHeight);
			iDocumentWriter.write(">");

			bool isEmpty = true;
			CATCommandDescriptionServer toolServer = null;
			string msgCatalog = CATPrivate.getMessageCatalog(cmd);
			// The command description server is looked up only when the command has a message
			// catalog; without the server, neither a help link nor an option link is drawn.
			if (msgCatalog != null)
				toolServer = (CATCommandDescriptionServer)CATServerManager.getServer(iDialog.getSession().getEnv(), "CATJdgCmdDesc");

			if (toolServer != null)
			{
				string help = toolServer.getHelpURL(iDialog.getSession(),msgCatalog);
				if (help != null)
				{
					isEmpty = false;
					string label = toolServer.getHelpLabel(iDialog.getSession());
					iDocumentWriter.write("<A class=Link");
					iDocumentWriter.write(" name='HELP@"+inputName+"'");
					// The help page opens in a browser window named HELP.
					iDocumentWriter.write(" target=HELP href='"+help+"'");
					iDocumentWriter.write(">"+label+"</A>");
				}

				string option = toolServer.getOption(cmd.getSession(), msgCatalog);
				if (option != null)
				{
					isEmpty = false;
					string label = toolServer.getOptionLabel(iDialog.getSession());
					// A non-breaking space separates the option link from a help link written just
					// before it.
					if (help != null)
						iDocumentWriter.writeln("&nbsp;");
					iDocumentWriter.write("<A class=Link");
					iDocumentWriter.write(" href=#");
					iDocumentWriter.write(" name='PREFS@"+inputName+"'");
					iDocumentWriter.write(" onClick=\"return submitHidden('"+actionName+"','Option/"+option+"','"+iDocumentWriter.getFormName()+"');\"");
					iDocumentWriter.write(">"+label+"</A>");
				}
			}

			CATMessageCatalog messageCatalog = cmd.getSession().getMessageCatalog();

			// Previous and Next icons appear only for scrollable containers. Their values carry
			// the active command name after the prefix, and translateMessage strips the prefix by
			// its length.
			if (widget is LCACmdContainerScrollableIF
				&& ((LCACmdContainerScrollableIF)widget).isScrollable())
			{
				isEmpty = false;
				string image = iRenderer.getIconURI(theme_path+"/PortletPrevious.gif");
				string script = "return submitHidden('"+actionName+"','Previous/"+cmd.getName()+"','"+iDocumentWriter.getFormName()+"');";
				string tooltip = messageCatalog.get("CATCmdContainerTooltips","Previous");
				CATButton_html.renderClickImage(iRenderer,iDocumentWriter,image,null,"PREV@"+inputName,script,true,tooltip,true);

				image = iRenderer.getIconURI(theme_path+"/PortletNext.gif");
				script = "return submitHidden('"+actionName+"','Next/"+cmd.getName()+"','"+iDocumentWriter.getFormName()+"');";
				tooltip = messageCatalog.get("CATCmdContainerTooltips","Next");
				CATButton_html.renderClickImage(iRenderer,iDocumentWriter,image,null,"NEXT@"+inputName,script,true,tooltip,true);
			}

			isEmpty = false;
			LCAWorkArea_html.renderWorkAreaScript(true,iRenderer,iDocumentWriter,widget);

			if (isClosable)
			{
				isEmpty = false;
				string image = iRenderer.getIconURI(theme_path+"/PortletKill.gif");
				// Example: closing a command named Report posts "Kill/Report", and
				// translateMessage takes the text after the fifth character as the name to close.
				string script = "return submitHidden('"+actionName+"','Kill/"+cmd.getName()+"','"+iDocumentWriter.getFormName()+"');";
				string tooltip = messageCatalog.get("CATCmdContainerTooltips","Close");
				CATButton_html.renderClickImage(iRenderer,iDocumentWriter,image,null,"CLOSE@"+inputName,script,true,tooltip,true);
			}

			if (widget.isMultiClosable())
			{
				isEmpty = false;
				string image = iRenderer.getIconURI(theme_path+"/PortletKillAll.gif");
				// This value has no slash after KillAll, so it never matches the "Kill/" branch in
				// translateMessage; the KillAll branch closes every command without reading the
				// name appended here.
				string script = "return submitHidden('"+actionName+"','KillAll"+cmd.getName()+"','"+iDocumentWriter.getFormName()+"');";
				string tooltip = messageCatalog.get("CATCmdContainerTooltips","CloseAll");
				CATButton_html.renderClickImage(iRenderer,iDocumentWriter,image,null,"CLOSE@"+inputName,script,true,tooltip,true);
			}

			if (isEmpty)
				iDocumentWriter.write("&nbsp;");

			iDocumentWriter.writeln("</td>");
			theSpan++;

			if (theMargins.w > 0)
			{
				iDocumentWriter.write("<td");
				iDocumentWriter.write(" class=PortletTitleBar");
	            iDocumentWriter.write(" width=");
	            iDocumentWriter.write(""+theMargins.w);
	            iDocumentWriter.write(" height=");
	            iDocumentWriter.write(""+theHeight);
				iDocumentWriter.writeln(">&nbsp;</td>");
				theSpan++;
			}

			// Closes the nested title bar table opened for the floating layout, so the outer row
			// stays balanced.
			if (bFloating)
			{
				iDocumentWriter.writeln("</tr></table>");
				iDocumentWriter.removeIndent();
				iDocumentWriter.writeln("</td>");
			}
			iDocumentWriter.writeln("</tr>");

			// The toolbar and button cells are wrapped in one cell only when they must span the
			// title bar columns (non-floating layout) or sit side by side (floating layout with
			// both present). The closing test at the end of this block uses the same condition.
			if (toolbar != null || buttons != null)
			{
				iDocumentWriter.write("<tr>");
				if (!bFloating)
					iDocumentWriter.writeln("<td colspan="+theSpan+"><table cellspacing=0 cellpadding=0 width='100%'><tr>");
				else if (toolbar != null && buttons != null)
					iDocumentWriter.writeln("<td><table cellspacing=0 cellpadding=0 width='100%'><tr>");

				iDocumentWriter.addIndent();
				if (toolbar != null)
				{
					iDocumentWriter.write("<td align=left width='100%' style='padding: ");
					// Toolbar cell padding comes from the theme's InnerSpacing integer.
					int padding = theTheme.getInteger("InnerSpacing");
					iDocumentWriter.write(""+padding);
					iDocumentWriter.write("'>");

					// The toolbar display policy is read from the session environment settings and
					// then used both to size and to render the toolbar, so the two agree.
					CATSetting setting = new CATSetting(iDialog.getSession().getEnv(),false);
					int displayPolicy = CATJDialogPrefs.getToolbarDisplayPolicy(setting);
					CATSize size = CATToolbar_html.getToolbarSize(iDialog,toolbar,displayPolicy,false,"Toolbar");
					CATRect rect = new CATRect(0,0,size.w,size.h);
					// ToolbarScriptRenderer makes each toolbar item post "Toolbar/" plus the item
					// through the same action input.
					CATToolbar_html.renderToolbar(iRenderer, iDocumentWriter, iDialog, toolbar, rect, displayPolicy, false, true, new ToolbarScriptRenderer(actionName,iDocumentWriter.getFormName()), "Toolbar");

					iDocumentWriter.write("</td>");
				}
				if (buttons != null)
				{
					iDocumentWriter.write("<td align=right>");
					CATSize size = iRenderer.getSize(buttons);
					CATRect where = new CATRect(0,0,size.w,size.h);
					iRenderer.render(iDocumentWriter, buttons, where);
					iDocumentWriter.writeln("</td>");
				}
				// && binds tighter than ||, so this test matches the condition that opened the
				// wrapping cell.
				if (!bFloating || toolbar != null && buttons != null)
				iDocumentWriter.writeln("</tr></table></td>");
				iDocumentWriter.removeIndent();
				iDocumentWriter.writeln("</tr>");
			}

	        iDocumentWriter.write("<tr>");
			iDocumentWriter.write("<td valign=top width='100%' height='100%'");
			if (!bFloating)
			{
				iDocumentWriter.write(" colspan=");
				iDocumentWriter.write(""+theSpan);
			}
			iDocumentWriter.write(">");
			iDocumentWriter.addIndent();
			iDocumentWriter.write("<div id='DIV@"+inputName+"' style='overflow:auto;");
			// Browser type 5 gets a relatively positioned div that script resizes on load and on
			// window resize; other browsers get an absolutely positioned div that fills the cell.
			if (iRenderer.getBrowser().getType() == 5)
			{
				iDocumentWriter.write(" width:100%; height:100%; position:relative;");
				iDocumentWriter.addBodyEventHandler("onLoad", "Jdg_initResizableDiv('DIV@"+inputName+"')",true);
				iDocumentWriter.addBodyEventHandler("onLoad", "Jdg_resizeDivs()");
				iDocumentWriter.addBodyEventHandler("onResize", "Jdg_resizeDivs()");
			}
			else
				iDocumentWriter.write(" width:100%; height:100%; position:absolute;");
			iDocumentWriter.write("'>");
			// Shrinks the caller's rectangle by the title bar height so the contents get the space
			// left over; iPosition is changed in place.
			iPosition.h -= theHeight;
			iRenderer.render(iDocumentWriter, contents, iPosition);
			iDocumentWriter.writeln("</div>");
			iDocumentWriter.removeIndent();
			iDocumentWriter.writeln("</td></tr></table>");
		}

		// ------------------------------------------------------------------
		// @exclude Extends parent
		// ------------------------------------------------------------------
		public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, string iMessage, string iMessageEx)
		{
			LCACommandContainer widget = (LCACommandContainer) iDialog;
			// A null extension or "Tag" means the selector changed, and iMessage is then the
			// chosen command name. Any other extension besides "Action" is ignored.
			if (iMessageEx != null && !StringImpl.equals(iMessageEx,"Tag"))
			{
				if (StringImpl.equals(iMessageEx, "Action"))
				{
					// The substring offsets are the prefix lengths: "Kill/" 5, "Toolbar/" 8,
					// "Next/" 5, "Previous/" 9.
					if (StringImpl.startsWith(iMessage, "Kill/"))
					{
						string name = StringImpl.substring(iMessage, 5);
						widget._internalCloseCommand(iNotifications,name);
					}
					else
					if (StringImpl.startsWith(iMessage, "KillAll"))
					{
						widget._internalCloseAll(iNotifications);
					}
					else
					if (StringImpl.startsWith(iMessage, "Toolbar/"))
					{
						CATDialog current = widget.getActiveCommand();
						// Toolbar actions go to the command that is active now, and only if it
						// holds a toolbar; otherwise the action is dropped.
						if (current != null && current is CATIToolbarHolder)
						{
							string name = StringImpl.substring(iMessage, 8);
							((CATIToolbarHolder)current)._internalActivateToolbar(iNotifications,name);
						}
					}
					else
					if (StringImpl.startsWith(iMessage, "Next/"))
					{
						// These casts need the container to implement LCACmdContainerScrollableIF,
						// which is the case whenever render drew the Next and Previous icons.
						string name = StringImpl.substring(iMessage, 5);
						((LCACmdContainerScrollableIF)widget)._internalNextCommand(iNotifications,name);
					}
					else
					if (StringImpl.startsWith(iMessage, "Previous/"))
					{
					string name = StringImpl.substring(iMessage, 9);
						((LCACmdContainerScrollableIF)widget)._internalPreviousCommand(iNotifications,name);
					}
				}
			}
			else
			{
				widget._internalSetActiveCommand(iNotifications, iMessage);
			}
		}
		

		// ------------------------------------------------------------------
		// @exclude Extends parent
		// ------------------------------------------------------------------
		public override CATSize computeSize(CATDialog iDialog)
		{
			LCACommandContainer widget = (LCACommandContainer) iDialog;
			CATTheme theme = CATHTMLTheme.getTheme(widget);
			CATDialog cmd = widget.getActiveCommand();
			CATDialog contents = cmd;
			if (cmd is CATIContainerDialog)
				contents = ((CATIContainerDialog)cmd).getContent();
			CATDialog buttons = null;
			if (cmd is CATICmdButtons)
				buttons = ((CATICmdButtons)cmd).getCmdButtons();
			// The size starts from the content size, then adds the title bar height and, when
			// there are buttons, the button height. Example: content 300 high, a title bar 24 high
			// and buttons 30 high give 354.
			CATSize theSize = getSize(contents);

			CATSkin theSkin = theme.getSkin("Portal.TitleBar.Background");
			int theHeight = java.lang.Math.max(theSkin.getPreferredSize().h,MinTitleBarHeight);
			theSize.h += theHeight;
			if (buttons != null)
				theSize.h += getSize(buttons).h;
			return theSize;
		}


		// Utilitaires
		//-------------

		private static bool renderPortletDivDropDown(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, LCACommandContainer container)
		{
			// Needs an active command; render calls this only after its empty case has returned.
			string cmdName = container.getActiveCommand().getName();

			// PB: there is a pb when dropdown is hidden, PPRHomePage command is not displayed.
			// The command doesn't exist because *container* has not still be displayed at this step.
			// However, for given context, a given container type and a given command, render method is ALWAYS the same.
			// So, we can afford a tricky implementation of PPRHomePage test and hope it's sufficient for the reste of life.
			return  (container is LCACmdContainerScrollableIF)	||
					StringImpl.equals(cmdName,"PPRHomePage");
		}

		private static string computeCommandLabel(string iLabel)
		{
			// Titles no longer than MaxNameLength pass through unchanged. A longer title becomes
			// MaxNameLength + 2 characters: MaxNameLength - 1 kept characters plus the three dots.
			if (StringImpl.length(iLabel) <= MaxNameLength)
				return iLabel;
			// sinon, on tronque
			int span = MaxNameLength - 1;
			string newLabel = null;
			// Example with MaxNameLength 20 and TruncationPolicy 5, for a 30-character title: span
			// is 19 and span2 is 14, so the result is the first 5 characters, "...", then the last
			// 14.
			if (TruncationPolicy > 0)
			{
				int span2 = span - TruncationPolicy;
				newLabel = new java.lang.StringBuffer(StringImpl.substring(iLabel,0,TruncationPolicy))
					.append("...")
					.append(StringImpl.substring(iLabel,StringImpl.length(iLabel) - span2))
					.ToString();
			}
			else
			{
				// Example with MaxNameLength 20 and TruncationPolicy -4: the result is the first
				// 15 characters, "...", then the last 4. With a policy of 0 the result is the
				// first 19 characters followed by "...".
				int span2 = -1 * TruncationPolicy;
				newLabel = new java.lang.StringBuffer(StringImpl.substring(iLabel,0,span-span2))
					.append("...")
					.append(StringImpl.substring(iLabel,StringImpl.length(iLabel) - span2))
					.ToString();
			}
			return newLabel;
		}

		private static void renderPortletSelector(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, LCACommandContainer container)
		{
			if (renderPortletDivDropDown(iRenderer,iDocumentWriter,container))
				renderPortletSelector_DIVDROPDOWN(iRenderer,iDocumentWriter,container);
			else
				renderPortletSelector_NATIVECOMBO(iRenderer,iDocumentWriter,container);
		}

		/// <summary>
		/// Writes plain title text when at most one command is accessible. Otherwise it writes a
		/// native select whose change submits the form, and its value is the command name that
		/// translateMessage makes active.
		/// </summary>
		private static void renderPortletSelector_NATIVECOMBO(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, LCACommandContainer container)
		{
			string inputName = iRenderer.getName(container);

			string cmd = container.getActiveCommand().getName();
			Enumeration all = container.getAccessibleCommands();
			Vector names = new Vector();
			int selectedID = 0;
			while (all.hasMoreElements())
			{
				string name = ((CATDialog)all.nextElement()).getName();
				if (StringImpl.equals(name,cmd))
					selectedID = names.size();
				names.addElement(name);
			}
			if (names.size() <= 1)
			{
				iDocumentWriter.write(computeCommandLabel(container.getCommandTitle(cmd)));
				return;
			}

			iDocumentWriter.write("<select name="+inputName);
			iDocumentWriter.write(" class=PortletTitleBar");
			iDocumentWriter.write(" onChange=\"sendData('"+iDocumentWriter.getFormName()+"');\">");
			iDocumentWriter.writeln("");
			for (int i = 0; i < names.size(); i++)
			{
				string name = (string)names.elementAt(i);
				iDocumentWriter.write("<option");
				if (i == selectedID)
					iDocumentWriter.write(" selected");
				iDocumentWriter.write(" value='");
				// The option value is the raw command name, while the visible text is the
				// truncated title.
				iDocumentWriter.write(name);
				iDocumentWriter.write("'");
				iDocumentWriter.write(">");
				iDocumentWriter.writeln(computeCommandLabel(container.getCommandTitle(name)));
			}
			iDocumentWriter.writeln("</select>");
		}

		/// <summary>
		/// Writes plain title text when at most one command is accessible. Otherwise it writes a
		/// read-only text field with the active title and a drop-down image; a script combo, set up
		/// on body load, lists every command.
		/// </summary>
		private static void renderPortletSelector_DIVDROPDOWN(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iDocumentWriter, LCACommandContainer container)
		{
			string inputName = iRenderer.getName(container);
			string theme_path = "Theme_"+CATTheme.getThemeName(container);

			string cmd = container.getActiveCommand().getName();
			Enumeration all = container.getAccessibleCommands();
			Vector names = new Vector();
			int selectedID = 0;
			while (all.hasMoreElements())
			{
				string name = ((CATDialog)all.nextElement()).getName();
				if (StringImpl.equals(name,cmd))
					selectedID = names.size();
				names.addElement(name);
			}
			if (names.size() <= 1)
			{
				iDocumentWriter.write(computeCommandLabel(container.getCommandTitle(cmd)));
				return;
			}

			// This hidden Tag input starts out as the active command name; translateMessage
			// handles a "Tag" extension the same way as a selector change.
			iDocumentWriter.addHiddenInput(inputName+"&Tag",cmd);

			int max = 0;
			for (int i = 0; i < names.size(); i++)
			{
				string name = (string)names.elementAt(i);
				int span = StringImpl.length(container.getCommandTitle(name));
				if (span > max) max = span;
			}
			// The field width comes from the longest full title, capped at MaxNameLength, plus 2.
			// Example: titles of 8 and 30 characters with MaxNameLength 20 give 22.
			if (max > MaxNameLength) max = MaxNameLength;
			max += 2;

			iDocumentWriter.write("<table BORDER=0 CELLPADDING=0 CELLSPACING=0><tr><td>");
			iDocumentWriter.write("<input");
			iDocumentWriter.write(" type=text");
			iDocumentWriter.write(" size="+max);
			iDocumentWriter.write(" name="+inputName);
			iDocumentWriter.write(" class=PortletTitleBar");
			iDocumentWriter.write(" READONLY");
	        	iDocumentWriter.write(" UNSELECTABLE=on");
			if (names.size() > 1)
			{
				iDocumentWriter.write(" onMouseDown='touchCombo(event);'");
				iDocumentWriter.write(" style='cursor: hand;'");
			}
			string currentValue = CATHTMLUtilities.encodeAsHTMLValue(computeCommandLabel(container.getCommandTitle(cmd)));
			iDocumentWriter.write(" value='"+currentValue+"'");
			iDocumentWriter.write(" alt='"+currentValue+"'");
			iDocumentWriter.write(">");

			if (names.size() <= 1)
			{
				iDocumentWriter.write("</td></tr></table>");
				return;
			}

			iDocumentWriter.write("</td><td>");

			string img = null;
			string imgOver = null;
			string imgScript = null;

			img = iRenderer.getIconURI(theme_path+"/PortletSelectorPreFocus.gif");
			imgOver = iRenderer.getIconURI(theme_path+"/PortletSelectorDropDown.gif");
			imgScript = "touchCombo(event, '"+iDocumentWriter.getFormName()+"', '"+inputName+"');";

			iDocumentWriter.write("<img");
			iDocumentWriter.write(" border=0 hspace=0 vspace=0");
	        iDocumentWriter.write(" UNSELECTABLE=on");
			iDocumentWriter.write(" src='"+img+"'");
			if  (imgScript != null)
			{
				iDocumentWriter.write(" style='cursor:hand;'");
				iDocumentWriter.write(" onMouseDown=\""+imgScript+"\" ");
			}
			if (imgOver != null)
			{
				// Hovering swaps in the drop-down image and leaving restores the first image.
				iDocumentWriter.write(" onMouseOver=\"this.src='"+imgOver+"';\"");
				iDocumentWriter.write(" onMouseOut=\"this.src='"+img+"';\"");
			}
			iDocumentWriter.write(">");

			iDocumentWriter.write("</td></tr></table>");

			// Both scripts are included before the onLoad handler below calls initCombo.
			iDocumentWriter.includeScript("PopupWindow.js");
			iDocumentWriter.includeScript("ComboBox.js");

			java.lang.StringBuffer content = null;
			{
				content = new java.lang.StringBuffer("initCombo(");
				content.append("'");content.append(iDocumentWriter.getFormName());content.append("'");
				content.append(", ");
				content.append("'");content.append(inputName);content.append("'");
				content.append(", ");
				content.append("false");
				content.append(", ");
				content.append(true);
				content.append(", ");
				// The list is flat, alternating each JS-encoded name with its truncated label.
				// selectedID follows as the position of the active command among those pairs.
				content.append("[");
				for (int i = 0; i < names.size(); i++)
				{
					string name = (string)names.elementAt(i);
					if (i > 0)
						content.append(", ");
					content.append("'");content.append(CATUtilities.encodeToJsString(name));content.append("'");
					content.append(", ");
					content.append("'");content.append(CATUtilities.encodeToJsString(computeCommandLabel(container.getCommandTitle(name))));content.append("'");
				}
				content.append("], ");
				content.append(selectedID);
				content.append(", ");
				content.append(true);
				content.append(", ");
				content.append("'TBCombo'");
				content.append(");");
			}
			iDocumentWriter.addBodyEventHandler("onLoad", content.ToString());
		}

		/// <summary>
		/// Supplies the script for each toolbar item: it posts "Toolbar/" plus the item into the
		/// action input, and translateMessage removes those 8 characters to get the item back.
		/// </summary>
		private class ToolbarScriptRenderer : CATHTMLUtilities.ScriptRenderer
		{
			private string _inputName;
			private string _formName;

			public ToolbarScriptRenderer(string iInputName, string iFormName)
			{
				_inputName = iInputName;
				_formName = iFormName;
			}

			public virtual string getScript(string iMenuItem)
			{
				return "return submitHidden('"+_inputName+"','Toolbar/"+iMenuItem+"','"+_formName+"');";
			}
		}
	}
}
